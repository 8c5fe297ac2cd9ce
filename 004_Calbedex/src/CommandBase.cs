/// <summary>
/// Abstract base for command sets, each exposing its commands' namespace string.
/// </summary>
public abstract class CommandBase {
    public abstract string CommandsNamespace {
        get;
    }
}

public delegate void RefreshCallback();
