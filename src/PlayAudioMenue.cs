/*
 * Turns taps or clicks on menu objects into scene changes. It raycasts from the first new touch,
 * or from a mouse press when there is none, and maps the hit object's tag to a scene name. Each
 * matched tag starts PlayAudio, which plays the back clip and loads the scene once the clip
 * finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class PlayAudioMenue : MonoBehaviour
{
    /// <summary>
    /// Sound played before every scene change started from this menu.
    /// </summary>
    public AudioClip back;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            RaycastHit hitInfo;
            Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            if (Physics.Raycast(ray, out hitInfo))
            {
                PruefeClick(hitInfo);
                
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hitInfo;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hitInfo))
            {
                PruefeClick(hitInfo);

            }
        }
    }
    void PruefeClick(RaycastHit hitInfo)
    {
        string posName = hitInfo.transform.gameObject.tag;
        

        Debug.Log("geklicktes Element " + posName);

        // Tags are compared exactly; a hit on an object with any other tag does nothing.
        if (posName == "help") {
            StartCoroutine(PlayAudio(back, "HelpSite"));
        }
        else if (posName == "ChooseLevel")
        {
            StartCoroutine(PlayAudio(back, "ChooseGame"));
        }
        else if (posName == "WaterWorld") {
            StartCoroutine(PlayAudio(back, "WaterWorld"));
        }
        else if (posName == "SpaceWorld")
        {
            StartCoroutine(PlayAudio(back, "SpaceWorld"));
        }
        else if (posName == "NorthPole")
        {
            StartCoroutine(PlayAudio(back, "NorthPole"));
        }
        else if (posName == "Savanne")
        {
            StartCoroutine(PlayAudio(back, "Savanne"));
        }
        else if (posName == "AirTown")
        {
            StartCoroutine(PlayAudio(back, "AirTown"));
        }
        else if (posName == "MainMenue")
        {
            StartCoroutine(PlayAudio(back, "MainMenue"));
        }
    }

    IEnumerator PlayAudio(AudioClip clip, string sceneName)
    {
        // Each call adds a new AudioSource component at half volume instead of reusing one, so the
        // class needs no RequireComponent.
        AudioSource audio = gameObject.AddComponent<AudioSource>();
        audio.volume = 0.5f;
        audio.clip = clip;
        audio.Play();
        yield return new WaitForSeconds(audio.clip.length);
        // Loads the scene once the clip has played, as LoadLevel does, so the clip isn't cut off.
        SceneManager.LoadScene(sceneName);
    }

}
