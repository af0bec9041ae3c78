/*
 * Toggles the game's pause state from a button. It shows or hides the pause menu, swaps the button
 * image between the Paused and Playing sprites, and switches from the player camera to an overview
 * camera while paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseButtonScripts : MonoBehaviour {

    public Image Sprite;
    public Sprite Paused;
    public Sprite Playing;

    public GameObject menu;

    public GameObject OverviewCamera;
    public GameObject WiellieCamera;

    public void OnPauseClick () {
        // Every step below reads the flag after this flip, so the menu, sprite and cameras all
        // follow the new state.
        GameManager.Instance.Paused = !GameManager.Instance.Paused;

        menu.SetActive(GameManager.Instance.Paused);

        Sprite.sprite = GameManager.Instance.Paused ? Paused : Playing;

        if (GameManager.Instance.Paused)
        {
            WiellieCamera.SetActive(false);
            OverviewCamera.SetActive(true);
        }else
        {
            WiellieCamera.SetActive(true);
            OverviewCamera.SetActive(false);
        }
    }

}
