/*
 * Runs one hide-and-seek round. The dog object is placed beside a randomly chosen scene element, a
 * countdown leads to a hint, and a tap or click on anything tagged "Dog" plays a win sound, fades
 * to black and hides the dog somewhere else. Start loads saved data and calls ResetPosition.
 * ResetPosition picks a new element through LoadGame and freiesSpiel, adds a per-level offset
 * chosen by currentLevel, and restarts the timer. The dogFound flag blocks repeat finds while the
 * FindAnimation and UnlockLevel coroutines run; UnlockLevel clears it only after the dog has
 * moved.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class FindDog : MonoBehaviour
{
    public GameObject dog;
    public SpriteRenderer stern;
    public string currentLevel;

    public GameObject[] elemente;
    public AudioClip win;
    public AudioClip unlock;
    public AudioClip help;

    public GameObject NewLevelUnlocked;

    public LayerMask LevelUnlocked;

    public Camera BackgroundCam;


    private GameObject ausgewaehlt;
    private int auswahl = 0;

    
    private Animator SternAnimator;
    /// <summary>
    /// CheckTimer counts this down, and after the first hint it restarts from 15 seconds, so hints
    /// arrive at 45 s, 60 s, 75 s and so on until the dog is found.
    /// </summary>
    private const float ResetTime = 45f;   // after that time the Help appears every 15 seconds
    private float timeLeft = ResetTime;   // time till help appears!

    private bool activateBlackCamera = false;
    private bool dogFound = false;   // from the find until the dog hides again

    // Start is called before the first frame update
    void Start()
    {
        SaveLoadData.Load();
        SternAnimator = stern.GetComponent<Animator>();
        ResetPosition();
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, not only the first one.
        if (Input.GetKey(KeyCode.Escape))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("ChooseGame");
        }
        CheckTimer();

        // A new touch takes precedence; a mouse press is checked only when no touch began this
        // frame.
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


    private void CheckTimer()
    {
        timeLeft -= Time.deltaTime;
        if(timeLeft < 0)
        {
            // The star is moved onto the dog before its "correct" trigger fires, so the hint plays
            // on the dog's current spot.
            stern.transform.position = dog.transform.position;
            StartCoroutine(PlayAudio(help));
            SternAnimator.SetTrigger("correct");
            timeLeft = 15f;
        }
    }


    private void ResetTimer()
    {
        timeLeft = ResetTime;
    }

    private void ActivateBlackCam()
    {
        // The flag selects which of the two CameraFade calls runs; UnlockLevel sets it true, then
        // false, around a one second wait.
        if (activateBlackCamera)
        {
            CameraFade.StartAlphaFade(Color.black, false, 2f, 0f);
        }
        else
        {
            CameraFade.StartAlphaFade(Color.black, true, 4f, 1f);
        }
    }
    private void PruefeClick(RaycastHit hitInfo)
    {
        // The decision uses the hit object's tag, not its name.
        string posName = hitInfo.transform.gameObject.tag;

        

        Debug.Log("geklicktes Element " + posName);

        // While dogFound is set, further taps on the dog are ignored until UnlockLevel finishes.
        if (posName == "Dog" && !dogFound)
        {
            dogFound = true;
            StartCoroutine(FindAnimation());
            StartCoroutine(PlayAudio(win));
        }
    }
    IEnumerator FindAnimation()
    {
        ResetCameras();
        // During the find animation the dog is moved to a fixed point, and the star is placed on
        // it there.
        dog.transform.position = new Vector3(0f, 1f, -11.49f);
        stern.transform.position = dog.transform.position;
        SternAnimator.SetTrigger("correct");
        yield return new WaitForSeconds(2.0f);

        StartCoroutine(UnlockLevel());
        

    }
    void ResetCameras()
    {
        // 60 is the widest field of view CameraMove allows. If a CameraMove is active, its next
        // Update sees the widened view and snaps the cameras back to their start positions.
        Camera.main.fieldOfView = 60f;
        BackgroundCam.fieldOfView = 60f;
    }
    
    IEnumerator PlayAudio(AudioClip clip)
    {
        AudioSource audio = GetComponent<AudioSource>();
        // All clips share this one AudioSource, so a new call replaces the clip that is currently
        // playing.
        audio.clip = clip;
        audio.Play();
        yield return new WaitForSeconds(audio.clip.length);
    }


    IEnumerator UnlockLevel()
    {

        activateBlackCamera = true;
        ActivateBlackCam();
        yield return new WaitForSeconds(1.0f);
        ResetPosition();
        activateBlackCamera = false;
        ActivateBlackCam();
        // Cleared only after ResetPosition has moved the dog, so the dog cannot be found again
        // while it is still being moved.
        dogFound = false;
    }


    void LoadGame()
    {

        Debug.Log("aktuelles Level: " + auswahl);
        
        freiesSpiel();
    }

    void ResetPosition()
    {
        LoadGame();

        
        // elemente must hold at least one entry.
        ausgewaehlt = elemente[auswahl];

        // If currentLevel matches none of the names below, both offsets stay 0 and the dog sits on
        // the element's own position.
        float[] koordinaten = new float[2]; // 0 = X, 1 = Y
        string tempName = ausgewaehlt.name;
        if(currentLevel == "WaterWorld")
        {
            koordinaten = PositonenWaterWorld.ErmittlePositionen(tempName);
        }
        else if(currentLevel == "SpaceWorld")
        {
            koordinaten = PositionenSpaceWorld.ErmittlePositionen(tempName);
        }
        else if(currentLevel == "NorthPole")
        {
            koordinaten = PositionenNorthPole.ErmittlePositionen(tempName);
        }
        else if(currentLevel == "Savanne")
        {
            koordinaten = PositionenSavanne.ErmittlePositionen(tempName);
        }
        else if(currentLevel == "AirTown")
        {
            koordinaten = PositionenAirTown.ErmittlePositionen(tempName);
        }
        

        Debug.Log("ausgewaehlt " + ausgewaehlt.name);


        //update hund position basierend auf auswahl
        dog.transform.position = new Vector3(ausgewaehlt.transform.position.x + koordinaten[0], ausgewaehlt.transform.position.y + koordinaten[1], ausgewaehlt.transform.position.z);

        ResetTimer();
    }

    void freiesSpiel()
    {
        int i = auswahl;
        // Picks again until the index differs from the previous one, so the dog never uses the
        // same element twice in a row. For example, with 4 elements and a previous index of 2,
        // Random.Range(0, 4) returns 0..3 and any 2 is rolled again. auswahl starts at 0, so the
        // first pick is never index 0.
        while (auswahl == i)
        {
            auswahl = Random.Range(0, elemente.Length);
        }
        //Random.Range(int min, int max) gibt einen int zurueck!
    }

}
