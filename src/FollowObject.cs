/*
 * Eases this object toward the target's position plus offset once per frame, after Update has run.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour {
	public float followSpeed;

	public Transform target;

	public Vector3 offset;

	void LateUpdate () {
		if(target != null){
			Vector3 newPos = target.transform.position + offset;
			// followSpeed is the Lerp fraction per frame: 0.5 closes half the gap, and 1 snaps
			// straight to the target.
			Vector3 smoothmove = Vector3.Lerp(transform.position, newPos, followSpeed);
			transform.position = smoothmove;
		}
	}
}
