/*
 * Handles the options panel: it either loads the scene at build index 0, or hides itself and
 * brings back the pause button, stat screen and pause screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OptionMenuScript : MonoBehaviour {

    public GameObject PauseButton;
    public GameObject StatScreen;
    public GameObject PauseScreen;

    public void BackToMainMenu()
    {
        // Build index 0 is the first scene in the build settings.
        SceneManager.LoadScene(0);
    }

    public void OptionsUIClose()
    {
        this.gameObject.SetActive(false);
        PauseButton.SetActive(true);
        StatScreen.SetActive(true);
        PauseScreen.SetActive(true);
    }

}
