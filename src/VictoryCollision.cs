/*
 * On player contact, saves score stats, marks the current level cleared, shows the victory screen
 * and plays the win sound.
 */
using UnityEngine;

public class VictoryCollision : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Player"){
			ScoreKeeper.Instance.RecordStats();
			GameManager.Instance.SetLevelCleared(LevelManager.Instance.LevelIndex, 1);
			GuiManager.ShowVictoryScreen();
			SoundManager.SoundAt(AudioClipEnum.Win, transform.position);
		}
	}
}
