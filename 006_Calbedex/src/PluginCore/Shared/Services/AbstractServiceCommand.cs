using System.Windows;
using PluginCore.UI;

namespace PluginCore.Shared.Services
{
    /// <summary>
    /// Abstract command service class. used to add common
    /// command methods available to all plugin commands classes
    /// </summary>
    public abstract class AbstractServiceCommand : CommandsBase
    {
        /// <summary>
        /// UI Host host instance
        /// </summary>
        private readonly IUiHost _host;

        /// <summary>
        /// Add ui host
        /// </summary>
        /// <param name="host"></param>
        protected AbstractServiceCommand(IUiHost host)
        {
            // Stored so every derived command class reaches the same host window.
            _host = host;
        }

        /// <summary>
        /// Raise method
        /// </summary>
        public void BoxCommentChangeProject()
        {
            // Forwards to the host window; the host must already have a window.
            _host.GetWindow().BoxCommentChangeProject();
        }

        /// <summary>
        /// Close window host
        /// </summary>
        public void CloseWindow(bool refreshParent = false)
        {
            // Closes the host window first, then issues the box close call, in that order on every
            // close.
            _host.GetWindow().CloseWindow(refreshParent);
            _host.GetWindow().BoxCloseWindow();
        }
    }
}
