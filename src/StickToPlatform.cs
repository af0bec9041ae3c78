/*
 * While touching a MovingPlatform-tagged body, moves by that body's velocity times the frame time
 * to ride along with it.
 */
using UnityEngine;

public class StickToPlatform : MonoBehaviour
{
	void OnCollisionStay2D(Collision2D collision)
	{
		if (collision.gameObject.tag == "MovingPlatform") {
			Vector3 movementVector = collision.rigidbody.velocity;
			transform.Translate(movementVector * Time.deltaTime);
		}
	}
}
