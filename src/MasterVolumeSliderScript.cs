/*
 * Binds a UI slider to the shared volume multiplier. The slider starts at the stored value and
 * writes back on every change.
 */
using UnityEngine;
using UnityEngine.UI;

public class MasterVolumeSliderScript : MonoBehaviour
{
	public Slider sliderfound;

	void Start()
	{
		sliderfound.value = GameManager.Instance.ops.VolumeModifier;
	}

	void Update()
	{

	}

	public void OnValueChanged(float value)
	{
		GameManager.Instance.ops.VolumeModifier = sliderfound.value;
	}
}
