/*
 * Single persistent audio player. The first instance survives scene loads and owns one
 * AudioSource, and later copies destroy themselves. SoundAt maps an AudioClipEnum to the clip
 * assigned in the inspector, moves the manager to the given position and plays the clip at the
 * shared volume.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

	public static SoundManager Instance;
	private AudioSource _Source;

	public AudioClip BalloonPopAndDeath;
	public AudioClip Jump;
	public AudioClip Win;
	public AudioClip Pickup;
	public AudioClip RabbitBlast;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
			_Source = gameObject.AddComponent<AudioSource>();
		}
		else DestroyImmediate(gameObject);
	}

	static AudioClip GetEnumValue(AudioClipEnum clip)
	{
		switch (clip)
		{
			case AudioClipEnum.BalloonPopAndDeath:
				return Instance.BalloonPopAndDeath;
			case AudioClipEnum.Jump:
				return Instance.Jump;
			case AudioClipEnum.Pickup:
				return Instance.Pickup;
			case AudioClipEnum.Win:
				return Instance.Win;
			case AudioClipEnum.RabbitBlast:
				return Instance.RabbitBlast;
			default:
				return null;
		}
	}

	public static void SoundAt(AudioClipEnum audioClip, Vector2 position)
	{
		AudioClip clip = GetEnumValue(audioClip);
		// Enum values without a case, and clips left unassigned, play nothing.
		if (clip == null) return;

		Instance.transform.position = position;

		AudioSource source = Instance._Source;
		// All sounds share one source, so starting a new one stops whatever is playing.
		source.clip = clip;
		source.enabled = true;
		source.volume = GameManager.Instance.ops.VolumeModifier;
		source.Play();
	}
}
