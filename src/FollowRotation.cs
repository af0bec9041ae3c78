using UnityEngine;

/// <summary>
/// Rotate an object with the target
/// </summary>
public class FollowRotation : MonoBehaviour
{
	/// <summary>
	/// Target object
	/// </summary>
	public Transform target;

	/// <summary>
	/// Copies the rotation every frame; target must be assigned or this throws.
	/// </summary>
	void Update () {
		transform.rotation = target.transform.rotation;
	}
}
