/*
 * Holds four goals in a fixed order: three normal ones with indices 0 to 2, then the special one
 * with index 3. It hands them out as arrays so callers can index by position.
 */
using System;
using UnityEngine;

[Serializable]
public class GoalContainer
{
    [SerializeField] private Goal _goal0 = new Goal(0);
    [SerializeField] private Goal _goal1 = new Goal(1);
    [SerializeField] private Goal _goal2 = new Goal(2);
    [SerializeField] private Goal _specialGoal = new Goal(3, true);

    public Goal[] Goals
    {
        // Builds a new array on each call, but the Goal objects inside are the same instances, so
        // Completed flags set through it persist.
        get { return new[] {_goal0, _goal1, _goal2, _specialGoal}; }
    }

    public Goal[] NormalGoal
    {
        get { return new[] {_goal0, _goal1, _goal2}; }
    }

    public Goal SpecialGoal
    {
        get { return _specialGoal; }
    }
}
