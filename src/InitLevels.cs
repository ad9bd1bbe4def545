using UnityEngine;
using UnityEngine.SceneManagement;

public class InitLevels : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Loads saved data when this scene starts. Escape returns to the main menu.
        SaveLoadData.Load();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("MainMenue");
        }
    }
}
