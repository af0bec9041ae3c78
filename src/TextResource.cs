/// <summary>
/// Base for text captions; Caption is set once in the constructor and is read-only.
/// </summary>
public class TextResource
{
    public string Caption { get; }

    protected TextResource(string caption)
    {
        this.Caption = caption;
    }
}
