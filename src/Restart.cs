/*
 * Button handlers for in-level menus: going to the main menu through GameManager, reloading the
 * scene or advancing it by build index, and opening the options UI while hiding the pause button,
 * pause screen and stat screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour {

    public GameObject OptionsUI;
    public GameObject PauseButton;
    public GameObject StatScreen;
    public GameObject PauseScreen;


    public void MainMenu()
    {
        GameManager.MainMenu();
    }

    public void ReloadLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        GameManager.Instance.UnPause();
    }

    public void NextLevel()
    {
        // The next level is the next build index; for example, index 3 loads index 4.
        int i = SceneManager.GetActiveScene().buildIndex + 1;
        SceneManager.LoadScene(i);
    }

    public void OptionsUIOpen()
    {
        OptionsUI.SetActive(true);
        PauseButton.SetActive(false);
        PauseScreen.SetActive(false);
        StatScreen.SetActive(false);
    }
}
