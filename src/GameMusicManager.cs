/*
 * Keeps a single instance of this object across scene loads: any later copy destroys its own game
 * object in Awake, and the first copy survives through DontDestroyOnLoad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMusicManager : MonoBehaviour
{
    private static GameMusicManager instance = null;

    public static GameMusicManager Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        if(instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }

        DontDestroyOnLoad(this.gameObject);
    }
}
