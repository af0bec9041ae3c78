/*
 * Checks two rules on objects built in the test rather than in a scene. A goal counts as met once
 * its score reaches its value. Damage lowers health and is counted unless a shield or god mode
 * blocks it.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, on objects made for the test.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void GoalsAreMetAtOrOverTheirValueAndTheSpecialOnlyWhenAllAre()
    {
        var scores = new GameObject().AddComponent<ScoreKeeper>();
        var goals = new GameObject().AddComponent<GoalManager>();
        goals.GoalContainer = new GoalContainer();
        var goal = goals.GoalContainer.Goals;
        goal[0].GoalType = GoalType.PumpsCollected;
        goal[0].GoalValue = 2;
        goal[1].GoalType = GoalType.HealthRemaining;
        goal[1].GoalValue = 50;
        goal[2].GoalType = GoalType.RabbitsDefeated;
        goal[2].GoalValue = 1;
        scores.PumpsCollected = 2;
        scores.HealthRemaining = 49;
        scores.RabbitsDefeated = 3;
        // Pumps 2 of 2 and rabbits 3 of 1 are met, but health 49 of 50 is not. So the fourth,
        // special entry stays false.
        Assert.Equal(new[] { true, false, true, false }, goals.GetCompleted());

        scores.HealthRemaining = 50;
        Assert.Equal(new[] { true, true, true, true }, goals.GetCompleted());
    }

    [Fact]
    public void DamageIsTakenAndCountedButNotUnderAShieldOrInGodMode()
    {
        var scores = new GameObject().AddComponent<ScoreKeeper>();
        var unit = new GameObject();
        var stats = unit.AddComponent<UnitStats>();
        unit.AddComponent<WielieListener>();
        var animator = unit.AddComponent<Animator>();
        Engine.Step();

        stats.DealDamage(10);
        Assert.Equal(90, stats.HpCurrent);
        Assert.Equal(10, scores.DamageTaken);
        Assert.True(animator.GetBool("Hurt"));

        // A Shielded behaviour, and after it god mode, each block a hit, leaving health at 90 and
        // damage taken at 10.
        stats.behaviorList.Add(new Shielded(30));
        stats.DealDamage(10);
        stats.behaviorList.Clear();
        GameManager.Instance.ops.godMode = true;
        stats.DealDamage(10);
        Assert.Equal(90, stats.HpCurrent);
        Assert.Equal(10, scores.DamageTaken);
    }
}
