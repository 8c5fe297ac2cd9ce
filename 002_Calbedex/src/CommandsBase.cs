/// <summary>
/// Abstract base that requires each derived command set to name its namespace.
/// </summary>
public abstract class CommandsBase
{
    public abstract string CommandsNamespace { get; }

    protected CommandsBase()
    {
    }
}
