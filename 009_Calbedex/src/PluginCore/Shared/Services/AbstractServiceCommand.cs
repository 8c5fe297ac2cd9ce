/*
 * Base for service command sets that forward shared window actions, switching the box project and
 * closing the window, to the host service's Control.
 */
using Autodesk.Navisworks.Api;
using PluginCore.Shared.Communication;
using PluginCore.RPC;
using PluginCore.Shared.Services;
using System.Windows.Threading;
using PluginCore.Shared.Runtime;

namespace PluginCore.Shared.Services {
    public abstract class AbstractServiceCommand : BaseServiceCommands {
        private readonly BaseService _host;

        protected AbstractServiceCommand(BaseService host) {
            _host = host;
        }

        public void BoxCommentChangeProject() {
            _host.Control.ChangeBoxProject();
        }

        public void CloseWindow(bool refreshParent = false) {
            // Close receives refreshParent and runs before CloseWindow, so both calls always
            // happen in this order.
            _host.Control.Close(refreshParent);
            _host.Control.CloseWindow();
        }
    }
}
