/*
 * Runs the basepoint selection workflow for the client. Initialize lists the basepoints, CanCommit
 * validates a choice and may ask the user to confirm a change, and Commit hands the choice to
 * BasepointService. All state lives in that service, and Commit does no checks of its own, so
 * validation depends on CanCommit.
 */
using Calbedex.Plugins.Core.Client.Shared.SharedCommands;
using Calbedex.Plugins.Core.Client.Shared.SharedCommands.MessageBoxCommands;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared;
using static TalbeZa.Core.SharedCommands.MessageBoxCommands;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Commands]
    internal class BasepointSelectorCommands : ServiceCommands, ICommitWorkflow<PluginWeb_Basepoint, List<PluginWeb_Basepoint>>
    {
        private readonly BasepointService _instance;

        internal BasepointSelectorCommands(BasepointService instance)
        {
            _instance = instance;
        }


        public override string CommandsNamespace => ("BasepointSelectorCommands");

        public void Commit(PluginWeb_Basepoint obj)
        {
            _instance.CommitBasepoint(obj);
        }

        public bool CanCommit(PluginWeb_Basepoint obj)
        {
            if (obj == null || string.IsNullOrEmpty(obj.Id))
            {
                return false;
            }

            // HandleBasepointSelected runs before the prompt, so it is called even when the user
            // later declines the change.
            if (!_instance.HandleBasepointSelected(obj))
            {
                return false;
            }

            //Display warning to user if they are changing an already selected basepoint
            PluginWeb_Basepoint currentBasepoint = _instance.GetCurrentBasepoint();
            if (currentBasepoint != null)
            {
                // A prompt appears only when another basepoint is already current and the Ids
                // differ. Reselecting the same Id, or choosing with none current, returns true.
                if (obj.Id != currentBasepoint.Id)
                {
                    MessageBoxResult? result = ServiceRegistry.ShowMessageBoxTranslated("", TranslationKeysNavis.ChangingBasepoint,
                        TranslationKeysNavis.ChangingBasepointMsg, MessageBoxButtonOptions.OK, MessageBoxIcon.Information);

                    // A null result or No rejects the change, and any other answer lets it
                    // through.
                    if ((result == null) || (result != null && result == MessageBoxResult.No))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public List<PluginWeb_Basepoint> Initialize()
        {
            return _instance.GetAllBasepointsData();
        }

        public PluginWeb_Basepoint GetCurrentBasepoint()
        {
            return _instance.GetCurrentBasepoint();
        }

        public PluginWeb_Basepoint GetLastUploadedBasepoint()
        {
            return _instance.GetLastUploadedBasepoint();
        }
    }
}
