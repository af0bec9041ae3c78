/*
 * Holds a level in a paused, waiting state until the player presses Space or touches the screen.
 * Start hides the character, tilt object, player camera and pause button, then pauses the game.
 * The first input unpauses, shows them, hides the overview camera and starts the level timer.
 */
using UnityEngine;

public class StartGameScript : MonoBehaviour
{
    public GameObject Camera;
    public GameObject CameraOverview;
    public GameObject MainCharacter;
    public GameObject PauseButton;
    public GameObject Tilt;

    void Start()
    {
        MainCharacter.SetActive(false);
        Tilt.SetActive(false);
        Camera.SetActive(false);
        PauseButton.SetActive(false);
        GameManager.Instance.Pause();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) || Input.touchCount > 0)
        {
            GameManager.Instance.UnPause();

            MainCharacter.SetActive(true);
            Tilt.SetActive(true);
            Camera.SetActive(true);
            PauseButton.SetActive(true);

            CameraOverview.SetActive(false);

            LevelManager.Instance.StartTimer();

            // Removing only this component stops Update from checking input again, so the start
            // sequence runs once.
            Destroy(this);
        }
    }
}
