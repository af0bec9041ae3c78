using UnityEngine;

public class PointerScript : MonoBehaviour {
	/// <summary>
	/// Disappears on contact with any trigger collider, not just the player.
	/// </summary>
	void OnTriggerEnter2D(Collider2D target){
		Destroy(this.gameObject);
	}
}
