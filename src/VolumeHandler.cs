using UnityEngine;

/// <summary>
/// Handles the volume level for the background music.
/// </summary>
public class VolumeHandler : MonoBehaviour {

    public AudioSource volumeToHandle;
    
    void Update ()
    {
        // Reapplied every frame, so volume option changes take effect without notifying this
        // component.
        volumeToHandle.volume = GameManager.Instance.ops.VolumeModifier;
	}
}
