/// <summary>
/// Text captions with one {0} placeholder. The constructor is private, so the static fields below
/// are the only instances. Format fills the placeholder with string.Format, so
/// TimeRemainingGoal.Format(30) gives "Complete stage with 30 second(s) remaining". The goal
/// captions describe stage targets such as time left, health, rabbits defeated, sections cleared or
/// pickups collected, and Goal and SpecialGoal label a numbered goal.
/// </summary>
public class FormattedTextResource : TextResource
{
    private FormattedTextResource(string caption)
        : base(caption) { }

    public string Format(object value)
    {
        return string.Format(Caption, value);
    }

    public static FormattedTextResource TimeRemainingGoal = new FormattedTextResource("Complete stage with {0} second(s) remaining");
    public static FormattedTextResource LifeRemainingGoal = new FormattedTextResource("Complete stage with {0}% health remaining");
    public static FormattedTextResource LifeHealedGoal = new FormattedTextResource("Heal {0}% health");
    public static FormattedTextResource RabbitsDefeatedGoal = new FormattedTextResource("Defeat {0} rabbit(s)");
    public static FormattedTextResource SectionsClearedGoal = new FormattedTextResource("Complete {0} section(s)");
    public static FormattedTextResource PickupsCollectedGoal = new FormattedTextResource("Collect {0} pickup(s)");
    public static FormattedTextResource PumpsCollectedGoal = new FormattedTextResource("Collect {0} pump(s)");
    public static FormattedTextResource ClocksCollectedGoal = new FormattedTextResource("Collect {0} clock(s)");
    public static FormattedTextResource ShieldsCollectedGoal = new FormattedTextResource("Collect {0} shield(s)");

    public static FormattedTextResource Goal = new FormattedTextResource("Goal {0}");
    public static FormattedTextResource SpecialGoal = new FormattedTextResource("Goal {0} Special");
}
