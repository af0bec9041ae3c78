// The start: plays the engine's part. It builds the scenes, runs frames, reads one command a line
// and prints what a player would see and hear after each.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Ends the read loop in Main. It is set by the quit command and, through OnQuit, whenever
    /// Application.quitting is raised, so anything that calls Application.Quit also stops the
    /// program.
    /// </summary>
    public static bool Quit;

    public static void Main()
    {
        Console.WriteLine(Start("prefs.txt"));
        string line;
        // The loop also stops at end of input, when ReadLine returns null. Blank lines are skipped
        // before they are echoed, so they never reach Do.
        while (!Quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line);
            Console.WriteLine(Do(line));
        }
    }

    /// <summary>Starts the game at scene 0 with the preferences kept in that file.</summary>
    public static string Start(string prefsFile)
    {
        Engine.Reset();
        Quit = false;
        // Unsubscribing first keeps exactly one OnQuit handler even when Start is called more than
        // once in the same process.
        Application.quitting -= OnQuit;
        Application.quitting += OnQuit;
        // Setting path reloads the preferences from that file, so values saved by an earlier run
        // are read back before the menu starts.
        PlayerPrefs.path = prefsFile;
        AudioSource.played.Clear();
        Scenes.Register();
        SceneManager.LoadScene(0);
        Frame();
        return Report();
    }

    static void OnQuit() => Quit = true;

    /// <summary>Carries out one command, then tells what the screen shows.</summary>
    public static string Do(string command)
    {
        // Repeated spaces give no empty words, and rest rejoins everything after the command with
        // single spaces. That lets names with spaces work: "click Main menu" gives rest "Main
        // menu".
        var words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var rest = string.Join(" ", words.Skip(1));
        try
        {
            // An empty command leaves words empty, so words[0] throws IndexOutOfRangeException and
            // the catch below answers "bad command", just as it does for a missing argument.
            switch (words[0])
            {
                case "click":
                    // Several screens share names such as Back or Restart. The first enabled
                    // button with that exact name in FindObjectsOfType's order is the one clicked,
                    // and disabled ones are passed over.
                    var button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == rest && b.enabled);
                    if (button == null) return "no active button " + rest;
                    button.onClick.Invoke();
                    Frame();
                    break;
                case "slide":
                    var slider = UnityEngine.Object.FindObjectsOfType<Slider>().FirstOrDefault(s => s.name == words[1]);
                    if (slider == null) return "no active slider " + words[1];
                    slider.value = Number(words[2]);
                    Frame();
                    break;
                case "space":
                    Input.PressKey(KeyCode.Space);
                    Frame();
                    break;
                case "tap":
                    // The touch and the pointer-over-UI flag last one frame only, because
                    // Engine.Step clears both at its end through Input.EndFrame.
                    Input.touches = new[] { new Touch() };
                    EventSystem.pointerOverUI = rest == "ui";
                    Frame();
                    break;
                case "tilt":
                    Input.acceleration = new Vector3(Number(words[1]), Number(words[2]));
                    Frame();
                    break;
                case "move":
                    if (!Scenes.Hero) return "no hero";
                    Scenes.Hero.transform.position = new Vector3(Number(words[1]), Number(words[2]));
                    Frame();
                    break;
                case "touch":
                    var names = words.Skip(1).ToList();
                    var seconds = 0f;
                    // The last word counts as a duration only if it parses as a number and at
                    // least one name is left. "touch Nail 2" touches Nail with the hero for two
                    // seconds; "touch Rabbit Thorns" touches the two objects for zero seconds.
                    if (names.Count > 1 && float.TryParse(names.Last(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                        names.RemoveAt(names.Count - 1);
                    var first = Scenes.Find(names[0]);
                    var other = names.Count > 1 ? Scenes.Find(names[1]) : Scenes.Hero;
                    // Unity's bool conversion also treats a destroyed object as missing, so an
                    // object that has already been destroyed cannot be touched.
                    if (!first || !other) return "nothing to touch";
                    Contact(first, other, seconds);
                    break;
                case "see":
                case "lose":
                    var seen = Scenes.Find(rest);
                    if (!seen) return "no " + rest;
                    seen.SendMessage(words[0] == "see" ? "OnBecameVisible" : "OnBecameInvisible");
                    Frame();
                    break;
                case "wait":
                    // Runs at least one frame: "wait 0.5" runs 30 frames, and "wait 0" still runs
                    // one.
                    for (var i = 0; i < Math.Max(1, Frames(Number(words[1]))); i++) Frame();
                    break;
                case "quit":
                    Quit = true;
                    return "bye";
                default:
                    return "commands: click NAME, slide NAME VALUE, space, tap, tap ui, tilt X Y, move X Y, touch NAME [OTHER] [SECONDS], see NAME, lose NAME, wait SECONDS, quit";
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            // Only malformed input becomes a reply here. Any other exception thrown by a game
            // script still propagates out of Do.
            return "bad command: " + command;
        }
        return Report();
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// Rounds to whole frames at 60 per second: 0.25 s gives 15 frames, and 1.01 s gives 61 (60.6
    /// rounded).
    /// </summary>
    static int Frames(float seconds) => (int)Math.Round(seconds * 60);

    /// <summary>
    /// What Unity's physics reports when two colliders meet: trigger enter, then stay each frame
    /// for that long; for two solid colliders, collision stay each frame.
    /// </summary>
    static void Contact(GameObject a, GameObject b, float seconds)
    {
        Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
        var trigger = colliderA.isTrigger || colliderB.isTrigger;
        var frames = Frames(seconds);
        // Runs frames + 1 steps. The first step sends trigger enter, or nothing for two solid
        // colliders, and the rest send stay messages. A half-second trigger contact is one enter
        // followed by 30 stays; a zero-second solid contact sends no message at all.
        for (var i = 0; i <= frames; i++)
        {
            var message = i == 0 ? trigger ? "OnTriggerEnter2D" : null : trigger ? "OnTriggerStay2D" : "OnCollisionStay2D";
            // The delegate runs inside Engine.Step before Start and Update, so scripts see the
            // contact before their Update in that frame.
            Frame(() =>
            {
                // Once either object is deactivated, the remaining frames still run but send
                // nothing.
                if (message == null || !a.activeInHierarchy || !b.activeInHierarchy) return;
                // Each side receives the other's collider, wrapped in a Collision2D for solid
                // contacts.
                a.SendMessage(message, trigger ? colliderB : new Collision2D(colliderB));
                b.SendMessage(message, trigger ? colliderA : new Collision2D(colliderA));
            });
        }
    }

    /// <summary>One frame; a rabbit's Shoot trigger plays the clip whose event shoots.</summary>
    static void Frame(Action contacts = null)
    {
        Engine.Step(contacts);
        // Reading the trigger and then resetting it makes each Shoot trigger fire ShootProjectile
        // exactly once, in the same frame it was set.
        foreach (var animator in UnityEngine.Object.FindObjectsOfType<Animator>().Where(a => a.GetBool("Shoot")))
        {
            animator.ResetTrigger("Shoot");
            animator.gameObject.SendMessage("ShootProjectile");
        }
    }

    /// <summary>What a player sees and hears now.</summary>
    public static string Report()
    {
        var screen = new StringBuilder();
        var scene = SceneManager.GetActiveScene();
        screen.AppendLine($"scene {scene.buildIndex} {scene.name}");
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
            screen.AppendLine($"  {text.name}: {text.text}");
        foreach (var star in UnityEngine.Object.FindObjectsOfType<StarObject>())
            screen.AppendLine($"  {star.name}: {(star.Sprite.activeSelf ? "star" : "no star")}");
        var buttons = UnityEngine.Object.FindObjectsOfType<Button>();
        screen.AppendLine("buttons: " + string.Join(", ", buttons.Select(b => b.enabled ? b.name : b.name + " (disabled)")));
        var sliders = UnityEngine.Object.FindObjectsOfType<Slider>();
        if (sliders.Any()) screen.AppendLine("sliders: " + string.Join(", ", sliders.Select(s => $"{s.name} {s.value:0.00}")));
        // A destroyed hero makes this test false while the reference is still set. The else branch
        // tests the reference itself with "is object" and prints "hero: gone"; a null hero, as in
        // the menu, prints nothing.
        if (Scenes.Hero)
        {
            var hero = Scenes.Hero;
            screen.AppendLine($"hero: HP {hero.GetComponent<UnitStats>().HpCurrent:0.##} at {(Vector2)hero.transform.position} " +
                              $"velocity {hero.GetComponent<Rigidbody2D>().velocity}" + (hero.activeInHierarchy ? "" : " (hidden)"));
        }
        else if (Scenes.Hero is object) screen.AppendLine("hero: gone");
        // Lists cameras and each top-level clone. A clone whose parent is also a clone is left
        // out, so an instantiated section appears once rather than with each of its parts. Because
        // && binds before ||, the parent test applies only to clones.
        var shown = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name.EndsWith("Camera") || t.name.EndsWith("(Clone)") && (t.parent == null || !t.parent.name.EndsWith("(Clone)")));
        screen.AppendLine("shown: " + string.Join(", ", shown.Select(t => $"{t.name} {(Vector2)t.position}")));
        screen.AppendLine($"gravity {Physics2D.gravity}, {(Time.timeScale == 0 ? "paused" : "running")}");
        foreach (var music in UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(m => m.loop && m.isPlaying))
            screen.AppendLine($"music: {music.clip.name} at volume {music.volume:0.00}");
        // Lists one-shot sounds since the last report, without clips whose names end in Music.
        // Clearing the list afterwards limits each report to what happened since the previous one.
        var heard = AudioSource.played.Where(p => !p.clip.name.EndsWith("Music")).Select(p => $"{p.clip.name} at volume {p.volume:0.00}").ToList();
        if (heard.Any()) screen.AppendLine("heard: " + string.Join(", ", heard));
        AudioSource.played.Clear();
        return screen.ToString().TrimEnd();
    }
}
