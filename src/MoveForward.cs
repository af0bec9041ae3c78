/*
 * Moves the object along its local right axis at speed units per second.
 */
using UnityEngine;

public class MoveForward : MonoBehaviour
{
	public float speed = 1f;



	void Update ()
	{
		transform.Translate(Vector3.right * speed * Time.deltaTime);
	}
}
