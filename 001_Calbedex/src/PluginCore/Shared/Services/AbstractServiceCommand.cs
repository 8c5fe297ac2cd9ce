/*
 * Gives command classes two window actions that each fetch the host's BoxCommentNavisWindowService
 * on every call and forward to it.
 */
using PluginCore.Shared.Services;

namespace PluginCore.Shared.Services
{
    public abstract class AbstractServiceCommand : ServicesCommands
    {
        private readonly IPluginHost _host;

        protected AbstractServiceCommand(IPluginHost host)
        {
            _host = host;
        }

        public void BoxCommentChangeProject()
        {
            _host.GetBoxCommentNavisWindowService().BoxCommentChangeProject();
        }


        public void CloseWindow(bool refreshParent = false)
        {
            // Closes the BIM data window with the refresh flag first, then the current commands
            // box window.
            _host.GetBoxCommentNavisWindowService().CloseBIMDataNavisWindow(refreshParent);
            _host.GetBoxCommentNavisWindowService().CloseCurrentCommandsBoxNavisWindow();
        }
    }

}
