using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HelpSiteScript : MonoBehaviour
{
    public Text helpText;
    // Start is called before the first frame update
    void Start()
    {
        // Must run before helpText is read. Until then it holds "START".
        LocalizationText.getLanguage();
        helpText.text = LocalizationText.helpText;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("MainMenue");
        }
    }
}
