/*
 * Toggles the pause panel with Escape and offers title and quit buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public GameObject pause;
    public GameObject setting;
    

    void Update()
    {
        //If escape is pressed, and the settings menu isnt active, pause the game
        if (Input.GetKeyDown(KeyCode.Escape) && setting.activeSelf == false)
        {
            // Escape is ignored while the settings panel is open.
            if (pause.activeSelf == false)
            {
                // A time scale of 0 stops anything that is scaled by deltaTime.
                Time.timeScale = 0;
                pause.SetActive(true);
                Cursor.visible = true;
            }
            else
            {
                Time.timeScale = 1;
                pause.SetActive(false);
                Cursor.visible = false;
            }
        }
    }

    public void Title() 
    { 
        Time.timeScale = 1f;
        // Loads the scene one build index below this one.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
