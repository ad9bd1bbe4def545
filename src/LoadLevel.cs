/*
 * Loads a scene by name from a public method, after first playing this object's AudioSource clip
 * to its end when a clip is assigned. With no clip, the scene loads at once in the coroutine's
 * first step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

// button schaltet szene um
[RequireComponent(typeof(AudioSource))]
public class LoadLevel : MonoBehaviour
{
    public void LoadStage(string LevelName)
    {
        StartCoroutine(PlayAudio(LevelName));   // erst die Audio Sequenz, dann Level Laden
    }

    IEnumerator PlayAudio(string LevelName)
    {
        AudioSource audio = GetComponent<AudioSource>();
        // The wait uses the clip length, so the sound finishes before the scene changes.
        if (audio.clip != null)
        {
            audio.Play();
            yield return new WaitForSeconds(audio.clip.length);
        }
        SceneManager.LoadScene(LevelName);
    }

}
