/*
 * Switches among four menu panels so that only one is visible at a time. Each public method sets
 * its own panel active and the other three inactive, and Start shows the first menu. CloseApp
 * quits the application.
 */
using UnityEngine;
using UnityEngine.U2D;

public class MenuSwitch : MonoBehaviour {

    public GameObject firstMenu;
    public GameObject infiniteMenu;
    public GameObject levelMenu;
    public GameObject optionsMenu;

    /// <summary>
    /// Start sets the same state as BackToFirst, so the scene opens on the first menu whatever the
    /// panels' saved active states are.
    /// </summary>
    private void Start()
    {
        levelMenu.SetActive(false);
        firstMenu.SetActive(true);
        infiniteMenu.SetActive(false);
        optionsMenu.SetActive(false);
    }

    public void LevelModeMenu()
    {
        levelMenu.SetActive(true);
        firstMenu.SetActive(false);
        infiniteMenu.SetActive(false);
        optionsMenu.SetActive(false);
    }

    public void InfiniteModeMenu()
    {
        levelMenu.SetActive(false);
        firstMenu.SetActive(false);
        infiniteMenu.SetActive(true);
        optionsMenu.SetActive(false);
    }

    public void BackToFirst()
    {
        levelMenu.SetActive(false);
        firstMenu.SetActive(true);
        infiniteMenu.SetActive(false);
        optionsMenu.SetActive(false);
    }

    public void OptionsMenu()
    {
        levelMenu.SetActive(false);
        firstMenu.SetActive(false);
        infiniteMenu.SetActive(false);
        optionsMenu.SetActive(true);
    }

    public void CloseApp()
    {
        Application.Quit();
    }
}
