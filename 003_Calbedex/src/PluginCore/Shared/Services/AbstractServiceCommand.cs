/*
 * Base for service commands that pass actions through the stored host's Host member, for changing
 * project and for closing the window.
 */
namespace PluginCore.Shared.Services
{
  public abstract class AbstractServiceCommand : AbstractCommand
  {
    private readonly IServiceCommandHost _host;

    protected AbstractServiceCommand(IServiceCommandHost host) => _host = host;

    public void BoxCommentChangeProject() => _host.Host.ChangeProject();

    public void CloseWindow(bool refreshParent = false)
    {
      // The window is closed first and then deactivated, with refreshParent passed straight
      // through.
      _host.Host.CloseWindow(refreshParent);
      _host.Host.Deactivate();
    }
  }
}
