/// <summary>
/// Abstract base for command groups, where each subclass must supply its own CommandsNamespace
/// string.
/// </summary>
public abstract class CommandModule
{
    public abstract string CommandsNamespace { get; }
}
