/*
 * Drives the main menu by button labels. It covers panel switching, level and tutorial loads and
 * quitting. It also checks the volume slider carried into a level, saved progress unlocking levels
 * and infinity mode, and the cheat button's click count.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The main menu's jobs, typed as a player would.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void MenuSwitchesPanelsLoadsLevelsAndQuits()
    {
        Assert.Contains("buttons: Levels, Infinity, Options, Tutorial, Quit", Shown);
        Assert.Contains("InfinityLocked", Do("click Infinity"));
        Assert.Contains("buttons: Back", Shown);
        Assert.Contains("buttons: Cheat, Back", Do("click Back", "click Options"));
        Assert.Contains("buttons: Level 1, Back", Do("click Back", "click Levels"));
        // Level 1 loads as build index 2, and the tutorial loads as index 1.
        Assert.StartsWith("scene 2 Level1", Do("click Level 1"));

        Program.Start(Prefs);
        Assert.StartsWith("scene 1 Tutorial", Do("click Tutorial"));
        Program.Start(Prefs);
        Do("click Quit");
        Assert.True(Program.Quit);
    }

    [Fact]
    public void VolumeSliderSetsTheMusicAndTheLevelsSounds()
    {
        Assert.Contains("music: MenuMusic at volume 0.40", Do("click Options", "slide Volume 0.4"));
        Do("click Back", "click Levels", "click Level 1", "tap", "wait 0.5");
        Assert.Contains("music: LevelMusic at volume 0.40", Shown);
        // The slider's volume also applies to sounds heard inside the level.
        Assert.Contains("heard: Jump at volume 0.40", Do("tap"));
    }

    [Fact]
    public void ProgressIsSavedAndUnlocksTheNextLevelAndInfinity()
    {
        // A fresh preferences file reads -1 for every level's high score.
        for (var level = 0; level < 5; level++) Assert.Equal(-1, PlayerPrefs.GetFloat("Level" + level + "HighScore"));
        Do("click Levels", "click Level 1", "tap", "touch Finish");
        // Restarting reads the saved progress back, so finishing level 1 adds Level 2 to the list.
        Assert.Contains("buttons: Level 1, Level 2, Back", Program.Start(Prefs) + Do("click Levels"));

        GameManager.Instance.SetLevelUnlocked(4);
        Program.Start(Prefs);
        Do("click Levels", "click Level 5", "tap", "touch Finish");
        Program.Start(Prefs);
        Assert.Contains("buttons: Play Infinity, Back", Do("click Infinity"));
    }

    [Fact]
    public void FiveQuickCheatClicksTurnOnGodModeAndUnlockAll()
    {
        Do("click Options", "click Cheat", "click Cheat", "click Cheat", "click Cheat");
        var cheat = Get<cheatscript>("Cheat");
        // Pushing the private click timer 11 s into the past makes the first four clicks too old,
        // so four more still fall short.
        typeof(cheatscript).GetField("clicktimer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cheat, DateTime.Now.AddSeconds(-11));
        Do("click Cheat", "click Cheat", "click Cheat", "click Cheat");
        Assert.False(GameManager.Instance.ops.godMode);

        // The fifth quick click turns god mode on and unlocks levels 1 through 5.
        Assert.Contains("GodModeText: God mode on", Do("click Cheat"));
        for (var level = 1; level <= 5; level++) Assert.True(GameManager.Instance.GetLevelUnlocked(level));
    }
}
