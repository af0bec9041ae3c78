/*
 * Checks the world around the hero in level one. It covers a rabbit that turns, fires and dies on
 * a nail, and the finish screen with its stars and buttons. It also covers the pause menu,
 * tutorial hints by height, a moving platform with spikes, the camera and face, and short-lived
 * effects.
 */
using UnityEngine;
using Xunit;

/// <summary>Rabbits, the finish, the in-level menus, tutorial hints, platforms, camera and effects.</summary>
public class WorldTests : GameTest
{
    /// <summary>
    /// Every test here begins with level one running after a tap.
    /// </summary>
    public WorldTests() => Do("click Levels", "click Level 1", "tap");

    /// <summary>
    /// Looked up on each read, so a missing or destroyed projectile tests false.
    /// </summary>
    static GameObject Projectile => Scenes.Find("Projectile(Clone)");

    [Fact]
    public void RabbitFacesTheHeroChargesAndShootsAProjectileThatHurtsThenGoes()
    {
        var rabbit = Scenes.Find("Rabbit");
        Do("move 12 80");
        // With the hero at x 12, to the right of the rabbit, the rabbit's x scale turns negative.
        // At x 8 it turns back.
        Assert.True(rabbit.transform.localScale.x < 0);
        Do("move 8 80", "wait 4.8");
        Assert.True(rabbit.transform.localScale.x > 0);
        // After 4.8 s the shot has not come yet, and it arrives within the next 0.3 s.
        Assert.False(Projectile);

        Assert.Contains("heard: RabbitBlast", Do("wait 0.3"));
        // The shot aims from the rabbit at (10, 81) to the hero at (8, 80). Atan2(-1, -2) is about
        // -153.4°, and adding 360 gives about 206.6°, the z angle the projectile must carry.
        var angle = Mathf.Atan2(80 - 81, 8 - 10) * Mathf.Rad2Deg + 360;
        Assert.Equal(angle, Projectile.transform.rotation.zAngle, 1);
        Assert.Equal(Vector3.one, Projectile.transform.localScale);
        // The projectile's offset from the rabbit must point along that same angle.
        var flown = Projectile.transform.position - new Vector3(10, 81);
        Assert.Equal(angle, Mathf.Atan2(flown.y, flown.x) * Mathf.Rad2Deg + 360, 1);

        Do("touch Projectile(Clone)");
        Assert.Equal(90, Hero.HpCurrent, 0);
        Assert.NotNull(Scenes.Hero.GetComponentInChildren<TimedLife>());
        Do("move 0 80", "wait 3");
        Assert.False(Projectile);
    }

    [Fact]
    public void RabbitOnANailExplodesAndCountsAndFreezesOnlyOutOfViewAndRange()
    {
        Do("lose Rabbit");
        var body = Get<Rigidbody2D>("Rabbit");
        // Out of view with the hero far off, the rabbit's body turns static. Once seen with the
        // hero near at (8, 80), losing sight keeps it dynamic.
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        Do("see Rabbit", "move 8 80", "lose Rabbit");
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);

        Assert.Contains("FireExplosionEffect(Clone) (10.00, 80.00)", Do("touch Nail Rabbit"));
        Assert.False(Scenes.Find("Rabbit"));
        Assert.Equal(1, ScoreKeeper.Instance.RabbitsDefeated);
    }

    [Fact]
    public void FinishShowsTheGoalsAndAStarForEachGoalMetThenMovesOn()
    {
        Do("touch Finish");
        Assert.Contains("GoalOneText: Complete stage with 60 second(s) remaining", Shown);
        Assert.Contains("GoalTwoText: Complete stage with 50% health remaining", Shown);
        Assert.Contains("GoalThreeText: Collect 1 pump(s)", Shown);
        // 120 s and full health meet the first two goals, but with no pump the third and the
        // special stay unmet.
        Assert.Contains("GoalOneStar: star\n  GoalTwoStar: star\n  GoalThreeStar: no star\n  SpecialGoalStar: no star", Shown.Replace("\r", ""));
        Assert.Contains("TimeValue: 120", Shown);
        Assert.Contains("heard: Win", Shown);
        Assert.Contains("paused", Shown);
        Assert.True(GameManager.Instance.GetLevelUnlocked(1));
        Assert.StartsWith("scene 2 Level1", Do("click Restart"));

        Hero.HpCurrent = 90;
        Do("tap", "touch Pump", "touch Finish");
        // Healing from 90 to 100 with a pump and finishing at once meets all three goals, so the
        // special star shows too.
        Assert.Contains("GoalThreeStar: star\n  SpecialGoalStar: star", Shown.Replace("\r", ""));
        Assert.Equal((120, 100), (ScoreKeeper.Instance.TimeRemaining, ScoreKeeper.Instance.HealthRemaining));
        Assert.StartsWith("scene 3 Level2", Do("click Continue"));
        // Continue moves to build index 3, and finishing there and choosing Main menu returns to
        // index 0.
        Assert.StartsWith("scene 0 MainMenu", Do("tap", "touch Finish", "click Main menu"));

        // Called outside a frame, so the scene switches at once, and its finish offers Continue
        // only disabled.
        UnityEngine.SceneManagement.SceneManager.LoadScene(6);
        Assert.Contains("Continue (disabled)", Do("tap", "touch Finish"));
    }

    [Fact]
    public void PauseMenuPausesOpensOptionsRestartsAndLeaves()
    {
        Do("click Pause");
        Assert.Contains("buttons: Pause, Restart, Main menu, Options", Shown);
        Assert.Contains("shown: OverviewCamera", Shown);
        Assert.Contains("paused", Shown);
        // Pausing swaps the pause button's sprite. Options hide the stat text, and Back restores
        // it.
        Assert.Equal("Paused", Get<UnityEngine.UI.Image>("Pause").sprite.name);
        Assert.Contains("buttons: Back, Main menu", Do("click Options"));
        Assert.DoesNotContain("StatText", Shown);
        Assert.Contains("buttons: Pause, Restart, Main menu, Options", Do("click Back"));
        Assert.Contains("StatText", Shown);
        Do("click Pause");
        Assert.Contains("shown: HeroCamera", Shown);
        Assert.Contains("running", Shown);

        // Restart reopens the level paused over the overview, as on first load.
        Do("click Pause", "click Restart");
        Assert.Contains("(hidden)", Shown);
        Assert.Contains("paused", Shown);
        Assert.StartsWith("scene 0", Do("tap", "click Pause", "click Main menu"));

        Do("click Levels", "click Level 1", "tap", "touch Nail", "click Restart");
        Assert.StartsWith("scene 2 Level1", Shown);
        Assert.Contains("(hidden)", Shown);
    }

    [Fact]
    public void TutorialHintsFollowTheHerosHeight()
    {
        Program.Start(Prefs);
        // Each hint belongs to a band of heights, and moving the hero down from 75 to 25 in steps
        // of 10 changes it.
        Assert.Contains("Hint: Reach the finish before the timer ends! Tap the screen to start!", Do("click Tutorial", "tap"));
        Assert.Contains("Hint: Tilt your screen to move!", Do("move 0 75"));
        Assert.Contains("Hint: Press the screen to jump", Do("move 0 65"));
        Assert.Contains("Hint: The nails will kill you!", Do("move 0 55"));
        Assert.Contains("Hint: These objects will deal damage!", Do("move 0 45"));
        Assert.Contains("Hint: You can let Rabbit fall into nails to kill them!", Do("move 0 35"));
        Assert.Contains("Hint: This pick-up will restore your health!", Do("move 0 25"));
    }

    [Fact]
    public void PlatformGoesRoundItsRectangleAndCarriesTheHero()
    {
        var platform = Get<PlatformMoverScript>("Platform");
        Do("wait 2.6");
        // Every 2.6 s the platform takes its next direction, 2 then 3, and ends at or above y 45.
        Assert.Equal(2, platform.direction);
        Do("wait 2.6");
        Assert.Equal(3, platform.direction);
        Assert.True(platform.transform.position.y >= 45);

        platform.GetComponent<Rigidbody2D>().velocity = new Vector2(2, 0);
        // Touching the platform while it moves at (2, 0) for 1 s carries the hero to x 2.
        Do("touch Platform 1");
        Assert.Equal(2, Scenes.Hero.transform.position.x, 1);
        Assert.Equal(3, Get<SpikedPlatform>("Spikes").SpikeList.Count);
        Assert.Contains("Spike(Clone) (12.00, 40.50)", Shown);
    }

    [Fact]
    public void MirroredPlatformTurnsTheOtherWay()
    {
        Program.Start(Prefs);
        Do("click Levels", "click Level 1");
        var platform = Get<PlatformMoverScript>("Platform");
        // Set before the tap starts the level, so the route goes the other way, 4 then 3, and ends
        // at or below y 35.
        platform.mirrored = true;
        Do("tap", "wait 2.6");
        Assert.Equal(4, platform.direction);
        Do("wait 2.6");
        Assert.Equal(3, platform.direction);
        Assert.True(platform.transform.position.y <= 35);
    }

    [Fact]
    public void CameraClosesPartOfTheGapEachFrameAndTheFaceTurnsWithTheHero()
    {
        // One frame after the hero moves to (0, 90), the camera sits at y 81, only part of the way
        // there.
        Assert.Contains("HeroCamera (0.00, 81.00)", Do("move 0 90"));
        Scenes.Hero.transform.rotation = Quaternion.AngleAxis(30, Vector3.forward);
        Do("wait 0.1");
        Assert.Equal(30, Scenes.Find("Face").transform.rotation.zAngle, 1);
    }

    [Fact]
    public void EffectsSitWhereTheyArePutAndGoAfterTheirLifeTime()
    {
        var speed = Get<Animator>("Dagger").speed;
        Assert.InRange(speed, 1, 4);
        Do("touch Dagger");
        var effect = Scenes.Hero.transform.GetChild(0).GetComponent<Animator>();
        Assert.Equal("ImpactEffect(Clone)", effect.name);
        Assert.False(effect.GetBool("Dead"));
        Do("wait 0.3");
        // The impact effect is flagged dead by 0.3 s and destroyed within another 0.5 s.
        Assert.True(effect.GetBool("Dead"));
        Do("wait 0.5");
        Assert.False(effect);

        Do("touch Pointer Thorns");
        Assert.False(Scenes.Find("Pointer"));
    }
}
