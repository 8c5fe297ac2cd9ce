/*
 * Handles basepoint selection in staged form. Initialize lists the choices, CanCommit validates a
 * pick and may ask the user to confirm it, and Commit hands the pick to BasepointService. The
 * checks live only in CanCommit; Commit forwards without repeating them.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using TalbeZa.Core.SharedCommands;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandAttribute2]
    internal class BasepointSelectorCommands : CommandRegistryBase, IStagedCommit<PluginWeb_Basepoint, List<PluginWeb_Basepoint>>
    {
        private readonly BasepointService _instance;

        internal BasepointSelectorCommands(BasepointService instance) => _instance = instance;

        public override string CommandsNamespace => StringResolver.ResolveString(194175974);

        public void Commit(PluginWeb_Basepoint obj) => _instance.Commit(obj);

        public bool CanCommit(PluginWeb_Basepoint obj)
        {
            if (obj == null || string.IsNullOrEmpty(obj.Id))
            {
                return false;
            }

            if (!_instance.CanCommit(obj))
            {
                return false;
            }

            // The confirmation box appears only when a basepoint is already selected with a
            // different Id, and only after the service has accepted the pick. For example, with A
            // selected and B picked, any answer other than OK returns false. Picking A again, or
            // having nothing selected, skips the prompt.
            var currentlySelectedNormalBasepoint = _instance.GetCurrentBasepoint();
            if (currentlySelectedNormalBasepoint != null && obj.Id != currentlySelectedNormalBasepoint.Id)
            {
                var result = HTMLUtils.ShowMessageBox(string.Empty, Messages.Message194146842.Localize(), Messages.Message194145936.Localize(), Messages.Message194150296.Format(), Messages.Message194150286.Format());
                if (result != CustomMessageBoxResult.OK)
                {
                    return false;
                }
            }

            return true;
        }

        public List<PluginWeb_Basepoint> Initialize() => _instance.Initialize();

        public PluginWeb_Basepoint GetCurrentBasepoint() => _instance.GetCurrentBasepoint();

        public PluginWeb_Basepoint GetLastUploadedBasepoint() => _instance.GetLastUploadedBasepoint();
    }
}
