/*
 * On player contact, plays the pickup sound, heals by HealAmount capped at HpMax, reports the heal
 * and the pump pickup, then removes itself.
 */
using UnityEngine;

public class TyrePump : MonoBehaviour
{
    public float HealAmount = 1;

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			SoundManager.SoundAt(AudioClipEnum.Pickup, transform.position);
			UnitStats player = other.gameObject.GetComponent<UnitStats>();
            player.HpCurrent += HealAmount;
			if (player.HpCurrent > player.HpMax) player.HpCurrent = player.HpMax;

            other.GetComponent<WielieListener>().OnHeal(HealAmount);

			other.GetComponent<WielieListener>().OnPickupPump();
			Destroy(gameObject);
		}
	}
}
