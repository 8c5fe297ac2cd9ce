/*
 * A base for command sets that holds a PluginWebBase host and forwards window actions to that
 * host's WebWindow.
 */
using PluginCore.RhinoUI.Bridge.Services.Commands;
using PluginCore.Shared.Wpf;

namespace PluginCore.Shared.Services
{
    public abstract class AbstractServiceCommand : ClientServicesCommands
    {
        private readonly PluginWebBase _host;

        protected AbstractServiceCommand(PluginWebBase host)
        {
            _host = host;
        }

        public void BoxCommentChangeProject()
        {
            // Forwards straight to the host window.
            _host.WebWindow.HandleCommentsVersionChange();
        }
        public void CloseWindow(bool refreshParent = false)
        {
            // Closes the window first, then hides the side panel.
            _host.WebWindow.Close(refreshParent);
            _host.WebWindow.HideSidePanel();
        }
    }
}
