/*
 * Base for plugin command modules bound to a ServiceHost, giving each one CloseWindow, which
 * closes the host's plugin window.
 */
namespace Calbedex.Plugins.Core.Shared.Services;

internal abstract class AbstractServiceCommand : CommandModule
{
    private readonly ServiceHost _host;

    protected AbstractServiceCommand(ServiceHost host)
    {
        _host = host;
    }

    public void CloseWindow(bool refreshParent = false)
    {
        _host.GetPluginWindow().Close();
    }
}
