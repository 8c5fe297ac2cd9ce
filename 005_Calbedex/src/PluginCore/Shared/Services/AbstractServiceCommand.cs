/*
 * Base for service commands that act on the host's plugin window. Each call fetches the window
 * from the stored host afresh instead of caching it.
 */
using System.Windows;

namespace PluginCore.Shared.Services
{
    public abstract class AbstractServiceCommand : IServiceCommand
    {
        private readonly IClientApplication _host;

        protected AbstractServiceCommand(IClientApplication host)
        {
            _host = host;
        }

        public void BoxCommentChangeProject()
        {
            _host.GetPluginWindow().ChangeBoxProjectService();
        }

        public void CloseWindow(bool refreshParent = false)
        {
            // The result is set before the window closes.
            _host.GetPluginWindow().SetDialogResult(refreshParent);
            _host.GetPluginWindow().Close();
        }
    }
}
