/*
 * On player contact, plays the pickup sound, adds a 30-second shield behaviour, records a shield
 * pickup and removes itself.
 */
using UnityEngine;

public class ShieldPickupScript : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
			SoundManager.SoundAt(AudioClipEnum.Pickup, transform.position);
			other.gameObject.GetComponent<UnitStats>().behaviorList.Add(new Shielded(30));

			other.GetComponent<WielieListener>().OnPickupShield();
			Destroy(gameObject);
		}
	}
}
