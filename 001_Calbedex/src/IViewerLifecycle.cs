/// <summary>
/// Attaches to an IPluginHost and detaches, with Detach taking no host.
/// </summary>
public interface IViewerLifecycle
{
    void Attach(IPluginHost host);
    void Detach();
}
