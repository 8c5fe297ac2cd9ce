/// <summary>
/// Attaches a plugin session to a host, and detaches it.
/// </summary>
public interface IPluginSessionHost
{
    void Attach(IPluginSession session);

    void Detach();
}
