/*
 * Scene singleton for the end-of-level UI. Both show methods pause the game first. They fill the
 * win screen's four goal labels by formatting each goal's LabelFormat with its GoalValue, then
 * show stars and the score panel. ShowEndScreen shows a failure message; in infinity mode it also
 * opens the win screen with its navigation buttons hidden. ShowVictoryScreen evaluates goals,
 * disables Continue on the last level and writes the remaining time into the score panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiManager : MonoBehaviour
{
    public static GuiManager Instance;

    public Text CenterText;
    public GameObject EndScreen;
    public GameObject WinScreen;
    public Button MainMenuButton;
    public Button RestartButton;
    public Button ContinueButton;

    public GameObject StatScreen;
    public Text StatText;

    public Text TimerText;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // Both screens start hidden and are turned on only by the static show methods.
        EndScreen.SetActive(false);
        WinScreen.SetActive(false);
    }

    public static void ShowEndScreen(string message)
    {

        GameManager.Instance.Pause();
        // Hides the child at index 1 of the stat screen's parent along with the stat screen; which
        // object sits at that index depends on the scene hierarchy.
        Instance.StatScreen.transform.parent.GetChild(1).gameObject.SetActive(false);      
        Instance.StatScreen.SetActive(false);
        Instance.CenterText.text = message;
        Instance.EndScreen.SetActive(true);
        if (LevelManager.Instance.InfinityMode)
        {
            // Passing true finds the component on inactive children, which is needed because the
            // win screen is still hidden here.
            var starScript = Instance.WinScreen.GetComponentInChildren<StarScript>(true);
            var goals = GoalManager.Instance.GoalContainer.Goals;
            var goalFormatOne = goals[0];
            var goalFormatTwo = goals[1];
            var goalFormatThree = goals[2];
            var goalFormatSpecial = goals[3];
            
            // LabelFormat is a composite format string, so a label such as "Finish with {0}
            // seconds left" with GoalValue 30 shows "Finish with 30 seconds left".
            starScript.GoalOne.GetComponent<GoalObject>().GoalText.text = string.Format(goalFormatOne.LabelFormat,goalFormatOne.GoalValue);
            starScript.GoalTwo.GetComponent<GoalObject>().GoalText.text = string.Format(goalFormatTwo.LabelFormat,goalFormatTwo.GoalValue);
            starScript.GoalThree.GetComponent<GoalObject>().GoalText.text = string.Format(goalFormatThree.LabelFormat,goalFormatThree.GoalValue);
            starScript.SpecialGoal.GetComponent<GoalObject>().GoalText.text = string.Format(goalFormatSpecial.LabelFormat,goalFormatSpecial.GoalValue);
            
            starScript.GoalOne.GetComponent<GoalObject>().GoalText.text =
                string.Format(GoalManager.Instance.GoalContainer.Goals[0].LabelFormat,
                    GoalManager.Instance.GoalContainer.Goals[0].GoalValue);
            starScript.ShowStars();
            var scorePanelScript = Instance.WinScreen.GetComponentInChildren<ScorePanelScript>(true);
            scorePanelScript.Show();

            // Infinity runs show the win screen without the continue, restart or main menu
            // buttons.
            Instance.ContinueButton.gameObject.SetActive(false);
            Instance.RestartButton.gameObject.SetActive(false);
            Instance.MainMenuButton.gameObject.SetActive(false);
            Instance.WinScreen.SetActive(true);
        }
    }

    public static void ShowVictoryScreen()
    {
        GameManager.Instance.Pause();
        Instance.StatScreen.SetActive(false);

        var starScript = Instance.WinScreen.GetComponentInChildren<StarScript>(true);
        var goals = GoalManager.Instance.GoalContainer.Goals;
        var goalFormatOne = goals[0];
        var goalFormatTwo = goals[1];
        var goalFormatThree = goals[2];
        var goalFormatSpecial = goals[3];
        
        starScript.GoalOne.GetComponent<GoalObject>().GoalText.text = string.Format(goalFormatOne.LabelFormat,goalFormatOne.GoalValue);
        starScript.GoalTwo.GetComponent<GoalObject>().GoalText.text = string.Format(goalFormatTwo.LabelFormat,goalFormatTwo.GoalValue);
        starScript.GoalThree.GetComponent<GoalObject>().GoalText.text = string.Format(goalFormatThree.LabelFormat,goalFormatThree.GoalValue);
        starScript.SpecialGoal.GetComponent<GoalObject>().GoalText.text = string.Format(goalFormatSpecial.LabelFormat,goalFormatSpecial.GoalValue);
        
        starScript.GoalOne.GetComponent<GoalObject>().GoalText.text =
            string.Format(GoalManager.Instance.GoalContainer.Goals[0].LabelFormat,
                GoalManager.Instance.GoalContainer.Goals[0].GoalValue);
        
        
        starScript.ShowStars();

        // Evaluation stores each goal's result in its Completed flag.
        var results = GoalManager.Instance.GetCompleted();
        // On the final level (index LevelCount - 1 or higher) the Continue button component is
        // disabled while its object stays active.
        if (LevelManager.Instance.LevelIndex >= GameManager.Instance.LevelCount - 1)
        {
            Instance.ContinueButton.enabled = false;
        }


        var scorePanelScript = Instance.WinScreen.GetComponentInChildren<ScorePanelScript>(true);
        // Shows the remaining whole seconds held in ScoreKeeper.
        scorePanelScript.Time.Value.text = ScoreKeeper.Instance.TimeRemaining.ToString();
        scorePanelScript.Show();

        Instance.WinScreen.SetActive(true);
    }
}
