/*
 * Shows tutorial hints that change with the player's height in the level. Start sets an opening
 * message. Each frame, Update picks a message from the player's y position, and the text keeps its
 * last value when y falls outside every band.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutScript : MonoBehaviour {

    public GameObject player;
    public Text text;

    // Use this for initialization
    void Start () {
        text.text = "Reach the finish before the timer ends! Tap the screen to start!";
    }

    // Update is called once per frame
    void Update () {
		// Skips all checks once the player object is gone, for example after it has been
		// destroyed.
		if (player !=null) {
            // Bands are open at both ends. A y between 70 and 72, at or above 78, or exactly 60,
            // 52, 41 or 30 matches no band, so the previous hint stays.
            if (player.transform.position.y >  72 && player.transform.position.y < 78)
            {
                text.text = "Tilt your screen to move!";
            }

            if (player.transform.position.y < 70 && player.transform.position.y > 60)
            {
                text.text = "Press the screen to jump";
            }

            if (player.transform.position.y < 60 && player.transform.position.y > 52)
            {
                text.text = "The nails will kill you!";
            }

            if (player.transform.position.y < 52 && player.transform.position.y > 41)
            {
                text.text = "These objects will deal damage!";
            }

            if (player.transform.position.y < 41 && player.transform.position.y > 30)
            {
                text.text = "You can let Rabbit fall into nails to kill them!";
            }

            // Every height below 30 shares this last hint, since the band has no lower bound.
            if (player.transform.position.y < 30)
            {
                text.text = "This pick-up will restore your health!";
            }
        }
	}
}
