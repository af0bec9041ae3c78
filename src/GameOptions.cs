/// <summary>
/// Player settings: a volume multiplier that starts at 1, and a god-mode flag.
/// </summary>
public class GameOptions {
    public float VolumeModifier;

    public bool godMode;
    
    public GameOptions()
    {
        VolumeModifier = 1;
    }
}
