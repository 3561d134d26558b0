using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Title menu that plays a click sound, then loads the next scene in build order.
/// </summary>
public class MainMenu : MonoBehaviour
{
    public AudioSource buttonSound;
    public AudioClip playSound;

    void Start()
    {
        //gets audio source object
        buttonSound = GetComponent<AudioSource>();
    }

    public void PlayGame()
    {
        // Either missing makes it load at once without waiting.
        if (buttonSound && playSound)
        {
                //makes the music player component play the button sound
                buttonSound.clip = playSound;
                buttonSound.Play();

                //starts next scene after delay
                StartCoroutine(LoadNextSceneAfterSound());
        }
        else
        {
          LoadNextScene();
        }   
    }

    private IEnumerator LoadNextSceneAfterSound()
    {
        // Scaled wait, so a time scale of 0 would block it; LoadNextScene resets the scale only
        // after the wait.
        yield return new WaitForSeconds(playSound.length);

        // Once the sound has finished, proceed to the next scene
        LoadNextScene();
    }

    private void LoadNextScene()
    {
        Time.timeScale = 1f;
        // Requires the game scene to directly follow this one in the build order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void QuitGame()
    {
       Application.Quit();
    }
}
