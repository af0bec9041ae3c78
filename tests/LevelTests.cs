/*
 * Plays level one from the level list. It opens paused over the whole level, and a tap or space
 * starts it. The tests then drive tilt, jumps, the two-minute countdown, thorns, the nail, the
 * bounds box and pickups through typed commands, reading the shown state and the ScoreKeeper
 * counters.
 */
using UnityEngine;
using Xunit;

/// <summary>Playing level one: start, tilt, jump, timer, hazards and pickups.</summary>
public class LevelTests : GameTest
{
    public LevelTests() => Do("click Levels", "click Level 1");

    [Fact]
    public void LevelOpensPausedOnTheOverviewAndStartsOnSpace()
    {
        Assert.Contains("(hidden)", Shown);
        Assert.Contains("shown: OverviewCamera", Shown);
        Assert.Contains("buttons: \n", Shown.Replace("\r", ""));
        Assert.Contains("paused", Shown);
        Assert.False(Get<AccelerometerTiltController>("Tilt").gameObject.activeSelf);

        Do("space");
        Assert.Contains("running", Shown);
        Assert.Contains("shown: HeroCamera", Shown);
        Assert.Contains("buttons: Pause", Shown);
        Assert.DoesNotContain("(hidden)", Shown);
        // The clock starts at 120 s, so 2.1 s of running shows 01:58.
        Assert.Contains("TimerText: 01:58", Do("wait 2.1"));
    }

    [Fact]
    public void TiltSetsSidewaysGravityAndInGodModeBothWithinTheRange()
    {
        Do("tap");
        Assert.Contains("gravity (0.45, -1.00)", Do("tilt 0.5 -1"));
        GameManager.Instance.ops.godMode = true;
        // With god mode on, tilts (1, -1) and (1, 0) give the same gravity, so the direction is
        // held within the allowed range.
        Assert.Contains("gravity (0.71, -0.71)", Do("tilt 1 -1"));
        Assert.Contains("gravity (0.71, -0.71)", Do("tilt 1 0"));
    }

    [Fact]
    public void TapOnTheGroundJumpsOnceUntilTheCooldownAndNotInTheAirOrOnUi()
    {
        // The first tap only starts the level, and a tap over UI after that must not jump.
        Do("tap", "wait 0.1", "tap ui");
        Assert.Contains("velocity (0.00, 0.00)", Shown);
        Assert.Contains("heard: Jump", Do("tap"));
        // A second tap at once falls inside the cooldown, so the velocity is still the first
        // jump's and the count stays at one.
        Assert.Contains("velocity (0.00, 5.00)", Do("tap"));
        Assert.Equal(1, ScoreKeeper.Instance.Jumps);

        Do("wait 1", "move 0 85", "wait 0.1", "tap");
        Assert.Equal(1, ScoreKeeper.Instance.Jumps);
        var animator = Scenes.Hero.GetComponent<Animator>();
        Assert.True(animator.GetBool("inAir"));
        // Dropping health to 40 sets the exhausted flag on the next frame.
        Hero.HpCurrent = 40;
        Do("wait 0.1");
        Assert.True(animator.GetBool("Exhausted"));
    }

    [Fact]
    public void TimerCountsDownWhileRunningAndEndsTheGameAtZero()
    {
        LevelManager.Instance.AddTime(5);
        Assert.Contains("TimerText: 02:05", Do("wait 0.1"));
        // AddTime(5) on the 120 s start shows 02:05. Pausing for 3 s does not count down, so 124 s
        // remain, and 126 s of running then crosses zero.
        Do("tap", "wait 1.1", "click Pause", "wait 3");
        Assert.Contains("TimerText: 02:04", Shown);
        Do("click Pause", "wait 126");
        Assert.Contains("CenterText: Ran out of time", Shown);
        Assert.Contains("paused", Shown);
    }

    [Fact]
    public void ThornsHurtAtOnceThenPerSecondAndSlowTheHero()
    {
        Do("tap");
        Scenes.Hero.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 2);
        // Half a second on thorns takes health to 85 and halves the velocity from (4, 2) to (2,
        // 1).
        Do("touch Thorns 0.5");
        Assert.Equal(85, Hero.HpCurrent, 2);
        Assert.Contains("velocity (2.00, 1.00)", Shown);
        Assert.Contains("ImpactLeavesEffect(Clone)", Shown);
        Assert.Contains($"StatText: Current HP: {Mathf.CeilToInt(Hero.HpCurrent)}%", Do("wait 0.1"));

        Do("touch Shield");
        Do("touch Thorns 1");
        GameManager.Instance.ops.godMode = true;
        // Thorns take no more health, first under the shield and then, once it lapses after 31 s,
        // in god mode.
        Do("wait 31", "touch Thorns 1");
        Assert.Equal(85, Hero.HpCurrent, 2);
    }

    [Fact]
    public void NoHealthLeftEndsTheGameWithThePop()
    {
        Do("tap", "touch Thorns 10");
        Assert.Contains("CenterText: You ran out of health", Shown);
        Assert.Contains("paused", Shown);
        Assert.Contains("DeathEffect(Clone)", Shown);
        Assert.Contains("heard: BalloonPopAndDeath", Shown);
        Assert.True(Scenes.Hero.GetComponent<Animator>().GetBool("Dead"));
    }

    [Fact]
    public void NailDeflatesTheHeroButNotUnderAShield()
    {
        Do("tap", "touch Shield", "touch Nail");
        Assert.DoesNotContain("You deflated", Shown);

        Do("wait 31", "touch Nail");
        Assert.Contains("CenterText: You deflated", Shown);
        Assert.Contains("hero: gone", Shown);
        Assert.Equal("PoppedNail", Get<SpriteRenderer>("Nail").sprite.name);
    }

    [Fact]
    public void LeavingTheBoundsBoxDropsTheHeroToZero()
    {
        // Positions (29, 89) and (-29, -9) lie inside the bounds box, so health stays full, while
        // (0, 91) lies outside.
        Do("tap", "move 29 89", "move -29 -9");
        Assert.Equal(100, Hero.HpCurrent);
        Assert.Contains("You ran out of health", Do("move 0 91", "wait 0.1"));
    }

    [Fact]
    public void PickupsHealUpToTheMaxAddTimeShieldAndAreCounted()
    {
        Do("tap");
        Hero.HpCurrent = 90;
        Do("touch Pump", "touch Clock", "touch Shield");
        Assert.Equal(100, Hero.HpCurrent);
        Assert.Equal(130, LevelManager.Instance.CurrentTime);
        Assert.Contains("ShieldedEffect(Clone)", Shown);
        Assert.DoesNotContain("Pump", Shown);
        var scores = ScoreKeeper.Instance;
        // The pump is recorded as 20 healed even though health only rises from 90 to the cap of
        // 100.
        Assert.Equal((3, 1, 1, 1, 20f), (scores.PickupsCollected, scores.PumpsCollected, scores.ClocksCollected, scores.ShieldsCollected, scores.DamageHealed));

        // The shield effect lasts 30 s.
        Assert.DoesNotContain("ShieldedEffect(Clone)", Do("wait 30.1"));
    }
}
