/*
 * Scene singleton that checks the level's goals against ScoreKeeper totals. Each goal treats its
 * GoalValue as a minimum for the counter named by its GoalType and stores the outcome on the goal
 * itself. The special goal must also have every goal complete.
 */
using System;
using System.Linq;
using UnityEngine;

public class GoalManager : MonoBehaviour
{
    public static GoalManager Instance;
    public GoalContainer GoalContainer;

    private void Awake()
    {
        Instance = this;
    }

    public bool[] GetCompleted()
    {
        var scores = ScoreKeeper.Instance;
        var goals = GoalContainer.Goals;

        // The special goal comes last in the array, so by the time it is checked the three normal
        // goals already hold fresh results.
        foreach (var goal in goals)
        {
            switch (goal.GoalType)
            {
                case GoalType.TimeRemaining:
                    // Thresholds are minimums: a goal of 30 passes with 30 seconds left and fails
                    // with 29.
                    goal.Completed = goal.GoalValue <= scores.TimeRemaining;
                    break;
                case GoalType.HealthRemaining:
                    goal.Completed = goal.GoalValue <= scores.HealthRemaining;
                    break;
                case GoalType.HealthHealed:
                    goal.Completed = goal.GoalValue <= scores.DamageHealed;
                    break;
                case GoalType.RabbitsDefeated:
                    goal.Completed = goal.GoalValue <= scores.RabbitsDefeated;
                    break;
                case GoalType.SectionsCleared:
                    goal.Completed = goal.GoalValue <= scores.SectionsCompleted;
                    break;
                case GoalType.PickupsCollected:
                    goal.Completed = goal.GoalValue <= scores.PickupsCollected;
                    break;
                case GoalType.PumpsCollected:
                    goal.Completed = goal.GoalValue <= scores.PumpsCollected;
                    break;
                case GoalType.ClocksCollected:
                    goal.Completed = goal.GoalValue <= scores.ClocksCollected;
                    break;
                case GoalType.ShieldsCollected:
                    goal.Completed = goal.GoalValue <= scores.ShieldsCollected;
                    break;
                default:
                    // A GoalType with no case here stops evaluation with an exception.
                    throw new ArgumentOutOfRangeException();
            }

            if (goal.Special)
            {
                // The check includes the special goal's own flag, just set from its type, so its
                // type threshold must be met too.
                goal.Completed = goals.All(e => e.Completed);
            }
        }
        
        // Results keep the order of Goals: three normal results, then the special one.
        return goals.Select(e => e.Completed).ToArray();
    }
}
