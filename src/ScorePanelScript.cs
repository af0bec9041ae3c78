/*
 * Fills the score panel from ScoreKeeper. In infinity mode it shows only the count of completed
 * sections; otherwise it shows only the time remaining.
 */
using UnityEngine;

public class ScorePanelScript : MonoBehaviour
{
    public UILabelValueObject Time;
    public UILabelValueObject Sections;

    public void Show()
    {
        if (LevelManager.Instance.InfinityMode)
        {
            Time.Hide();
            Sections.Show();
            Sections.Value.text = ScoreKeeper.Instance.SectionsCompleted.ToString();
        }

        else
        {
            Time.Show();
            Time.Value.text = ScoreKeeper.Instance.TimeRemaining.ToString();
            Sections.Hide();
        }
    }
}
