/*
 * Enum of goal kinds, marked serializable, covering time, health, defeats, sections and pickups.
 */
using UnityEngine;


[System.Serializable]
public enum GoalType 
{
    TimeRemaining,
    HealthRemaining,
    HealthHealed,
    RabbitsDefeated,
    SectionsCleared,
    PickupsCollected,
    PumpsCollected,
    ClocksCollected,
    ShieldsCollected
}
