/*
 * Base for command classes that keep the host context and can close its window through it.
 */
namespace Calbedex.Plugins.Core.Shared.Services;

internal abstract class AbstractServiceCommand : ServiceCommands
{
    private readonly IServiceContext _host;
    protected AbstractServiceCommand(IServiceContext host) 
        => _host = host;

    public void CloseWindow(bool refreshParent = false)
    {
        _host.GetHostWindow().OnCloseWindow();
    }
}
