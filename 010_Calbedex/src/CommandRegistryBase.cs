/// <summary>
/// Abstract base whose subclasses must each report the namespace that holds their commands.
/// </summary>
public abstract class CommandRegistryBase {
    public abstract string CommandsNamespace { get; }
}
