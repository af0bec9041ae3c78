/*
 * Main menu controller. On start it shows only the level buttons whose levels are unlocked, and it
 * switches the infinity mode button and its locked or unlocked caption. Each frame it matches the
 * music volume to the shared options. The Load methods are button handlers that open scenes by
 * build index, and CloseApp quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuSript : MonoBehaviour {

    public AudioSource MainMenuMusic;

    public Button[] LevelButtons;
    public Button InfinityModeButton;

    public Text InfinityModeUnlockedText;
    public Text InfinityModeLockedText;


    // Use this for initialization
    void Start () {
        MainMenuMusic.volume = GameManager.Instance.ops.VolumeModifier;

        // Sets time scale back to 1 so the menu and the levels it opens run at normal speed, even
        // if the previous scene changed it.
        Time.timeScale = 1;
        
        // Display buttons for unlocked levels
        for (int i = 0; i < LevelButtons.Length; i++)
        {
            // Button i is checked against level index i, while infinity mode below is checked at
            // index LevelCount.
            bool isUnlocked = GameManager.Instance.GetLevelUnlocked(i);
            LevelButtons[i].gameObject.SetActive(isUnlocked);
        }
        
        // Infinity Mode!
        bool infinityIsUnlocked = GameManager.Instance.GetLevelUnlocked(GameManager.Instance.LevelCount);
        InfinityModeButton.gameObject.SetActive(infinityIsUnlocked);
        InfinityModeUnlockedText.gameObject.SetActive(infinityIsUnlocked);
        InfinityModeLockedText.gameObject.SetActive(!infinityIsUnlocked);
    }

    void Update() {
        // Read every frame, so a change on the volume slider applies to the menu music at once.
        MainMenuMusic.volume = GameManager.Instance.ops.VolumeModifier;
    }

    public void LoadTutorial() {
        // Build indexes used here: 1 for the tutorial, 2 to 6 for levels one to five, 7 for
        // infinity mode.
        SceneManager.LoadScene(1);
    }

    public void LoadLevelOne(){
        SceneManager.LoadScene(2);
    }
    public void LoadLevelTwo(){
        SceneManager.LoadScene(3);
    }
    public void LoadLevelThree(){
        SceneManager.LoadScene(4);
    }
    public void LoadLevelFour(){
        SceneManager.LoadScene(5);
    }
    public void LoadLevelFive() {
        SceneManager.LoadScene(6);
    }
    public void LoadInfinity()
    {
        SceneManager.LoadScene(7);
    }

    public void CloseApp(){
        Application.Quit();
    }
}
