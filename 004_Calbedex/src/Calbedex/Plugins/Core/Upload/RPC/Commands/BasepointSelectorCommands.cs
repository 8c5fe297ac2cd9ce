/*
 * Serves the client's basepoint selector by forwarding list, active-basepoint and last-uploaded
 * queries and commits to IBasepointService. CanCommit gates a commit and may ask the user to
 * confirm switching away from the active basepoint.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using TalbeZa.Core.SharedCommands;
using System.Collections.Generic;
using System.Text;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    /// <summary>
    /// Methods exposed to the client by BasepointSelectorService
    /// </summary>
    [CommandService]
    class BasepointSelectorCommands : CommandBase, ICommitHandler<PluginWeb_Basepoint, List<PluginWeb_Basepoint>>
    {
        readonly IBasepointService _instance;

        internal BasepointSelectorCommands(IBasepointService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => ResourceStrings.GetString(-1626735114);

        /// <summary>
        /// Commits with no checks of its own; the checks are in CanCommit.
        /// </summary>
        public void Commit(PluginWeb_Basepoint obj)
        {
            _instance.CommitObject(obj);
        }

        public bool CanCommit(PluginWeb_Basepoint obj)
        {
            // Rejected before any service call, so a missing Id never reaches CanSetBasepoint or
            // the dialog.
            if (obj == null || string.IsNullOrEmpty(obj.Id))
            {
                return false;
            }

            //You can not commit to old basepoint
            if (!_instance.CanSetBasepoint(obj))
            {
                return false;
            }

            var currentBasepoint = _instance.GetActiveBasepoint();
            if (currentBasepoint != null)
            {
                // Only a different active basepoint opens the dialog: with active Id A and obj Id
                // A the method returns true at once, and with no active basepoint it also returns
                // true.
                if (obj.Id != currentBasepoint.Id)
                {
                    var result = DialogService.ShowMessageBox(string.Empty, Messages.Message003.GetText(), Messages.Message115.GetText(), Messages.Message022.GetButtonText(), Messages.Message023.GetButtonText());
                    // A dialog with no value counts as refusal, as does BUTTON_2; with obj Id B
                    // against active Id A, choosing BUTTON_2 returns false.
                    if (!result.HasValue || result.Value == MessageBoxCommands.MessageBoxResult.BUTTON_2)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public List<PluginWeb_Basepoint> Initialize()
        {
            return _instance.GetBasepointList();
        }

        public PluginWeb_Basepoint GetCurrentBasepoint()
        {
            return _instance.GetActiveBasepoint();
        }

        public PluginWeb_Basepoint GetLastUploadedBasepoint()
        {
            return _instance.GetLastUploadedBasepoint();
        }
    }
}
