using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example at the main menu with a preferences file of the test's own.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string Prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    protected string Shown;

    protected GameTest() => Shown = Program.Start(Prefs);

    /// <summary>Types the commands in turn; returns what the last one showed.</summary>
    protected string Do(params string[] commands)
    {
        foreach (var command in commands) Shown = Program.Do(command);
        return Shown;
    }

    protected static T Get<T>(string name) => Scenes.Find(name, true).GetComponent<T>();

    protected static UnitStats Hero => Scenes.Hero.GetComponent<UnitStats>();

    public void Dispose() => File.Delete(Prefs);
}
