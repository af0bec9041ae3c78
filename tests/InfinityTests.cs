/*
 * Drives endless mode from the menu with level five unlocked and a run started. Touching a
 * section's entry spawns the next section and counts one completed. Falling away ends the run on
 * the results screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The infinity mode: endless sections, their count and the results.</summary>
public class InfinityTests : GameTest
{
    public InfinityTests()
    {
        GameManager.Instance.SetLevelUnlocked(5);
        // Restarts with the same preferences file so the menu reflects the unlock set just above.
        Program.Start(Prefs);
        Do("click Infinity", "click Play Infinity");
    }

    /// <summary>
    /// Each section becomes its name plus its 2D position, one string per section, so two runs can
    /// be compared.
    /// </summary>
    static string[] Sections() => Object.FindObjectsOfType<SectionBuilder>().Select(s => s.name + (Vector2)s.transform.position).ToArray();

    [Fact]
    public void EntriesSpawnSectionsThatAreCountedUntilAFallEndsWithTheResults()
    {
        var first = Object.FindObjectsOfType<SectionBuilder>().Single();
        Assert.True(first.IsReady);
        Assert.True(first.GetComponentInChildren<SectionEntry>().AfterSpawn);
        Assert.Equal(new Vector2(5, 78), (Vector2)first.GetComponentInChildren<SectionEntry>().transform.position);

        Do("tap", "touch Entry(Clone)");
        Assert.Equal(2, Sections().Length);
        Assert.False(first.GetComponentInChildren<SectionEntry>(true).gameObject.activeSelf);
        Assert.Null(first.GetComponentInChildren<SectionSpawner>());
        Assert.Equal(1, ScoreKeeper.Instance.SectionsCompleted);

        // Sending the hero to y 100 and waiting 3.2 s ends the run with one section done. That is
        // short of the goal of three, so there is no star and no Continue button.
        Do("move 0 100", "wait 3.2");
        Assert.Contains("CenterText: You ran out of health", Shown);
        Assert.Contains("SectionsValue: 1", Shown);
        Assert.Contains("GoalOneText: Complete 3 section(s)", Shown);
        Assert.Contains("GoalOneStar: no star", Shown);
        Assert.DoesNotContain("Continue", Shown);
    }

    [Fact]
    public void AtMostThreeSectionsStandAndTheLastIsWalledOffInASeededOrder()
    {
        Do("tap", "touch Entry(Clone)", "touch Entry(Clone)");
        var oldest = Object.FindObjectsOfType<SectionBuilder>()[1];
        Assert.True(Scenes.Find("SpawnPlatform"));
        Do("touch Entry(Clone)");
        var sections = Sections();
        Assert.Equal(3, sections.Length);
        Assert.Equal(3, SectionManager.Instance.SectionQueue.Count);
        Assert.False(Scenes.Find("SpawnPlatform"));
        // The oldest of the three standing sections gets a WALLOFF piece as its last child.
        Assert.Equal("WALLOFF", oldest.transform.GetChild(oldest.transform.childCount - 1).name);

        Program.Start(Prefs);
        Do("click Infinity", "click Play Infinity", "tap", "touch Entry(Clone)", "touch Entry(Clone)", "touch Entry(Clone)");
        // A fresh start with the same preferences file must lay out identical section names and
        // positions.
        Assert.Equal(sections, Sections());
    }
}
