/*
 * Shows the tracked unit's health as a rounded-up percentage in the GUI stat text each frame. When
 * health reaches zero outside god mode, it shows the end screen and removes this component.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This script simply displays the stats in a certain gui element.
/// </summary>
public class StatTracker : MonoBehaviour
{
    private Text _StatText;

    public UnitStats statsToTrack;

	void Update()
	{
		if (_StatText == null) _StatText = GuiManager.Instance.StatText;
		if (statsToTrack == null)
		{
			Destroy(this);
			return;
		}

		if (statsToTrack != null && statsToTrack.HpCurrent <= 0 && !GameManager.Instance.ops.godMode)
		{
            _StatText.text = "Current HP: 0%";
            GuiManager.ShowEndScreen("You ran out of health");

			Destroy(this);
		} else {
			// While health is above its maximum, the text keeps its last value.
			if (statsToTrack.HpCurrent > statsToTrack.HpMax) {
				return;
			}

			// CeilToInt rounds up, e.g. 42.1 shows as 43%.
			_StatText.text = "Current HP: " + Mathf.CeilToInt(statsToTrack.HpCurrent) + "%";
		}
	}

	public void RestartScene()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
	}
}
