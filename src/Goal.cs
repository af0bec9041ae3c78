/*
 * Serializable description of one goal: its target value, type, label format string, completion
 * flag, and whether it is the special goal.
 */
using System;

[Serializable]
public class Goal
{
    public int Index;
    public float GoalValue;
    public bool Completed;
    public string LabelFormat;
    public GoalType GoalType;
    public bool Special;

    public Goal(int index, bool special = false)
    {
        Index = index;
        Special = special;
    }
}
