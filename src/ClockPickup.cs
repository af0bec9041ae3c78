/*
 * When the player enters the trigger, plays the pickup sound, adds TimeBonus to the level's time,
 * records a clock pickup and removes itself.
 */
using UnityEngine;

public class ClockPickup : MonoBehaviour
{

	public int TimeBonus = 10;



	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			SoundManager.SoundAt(AudioClipEnum.Pickup, transform.position);
			LevelManager.Instance.AddTime(TimeBonus);

            other.GetComponent<WielieListener>().OnPickupClock();
			Destroy(gameObject);
		}
	}
}
