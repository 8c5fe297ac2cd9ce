/*
 * Backs the basepoint picker. Initialize lists all basepoints, CanCommit checks a choice and asks
 * for confirmation, and Commit hands the choice to the BasepointSelector.
 */
using System.Collections.Generic;
using TalbeZa.Core.SharedCommands;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands;

[CommandsRegistration]
internal class BasepointSelectorCommands : ServiceCommands, ICommitHandler<PluginWeb_Basepoint,
    List<PluginWeb_Basepoint>>
{
    private readonly BasepointSelector _instance;

    internal BasepointSelectorCommands(BasepointSelector instance)
        => _instance = instance;

    public override string CommandsNamespace => "BasepointSelectorCommands";

    public void Commit(PluginWeb_Basepoint obj) => _instance.TrySetSelectedBasepoint(obj);

    public bool CanCommit(PluginWeb_Basepoint obj)
    {
        // A null basepoint or one without an Id is rejected before the selector is asked.
        if (obj == null || string.IsNullOrEmpty(obj.Id))
        {
            return false;
        }

        if (!_instance.IsValidSelectedBasepoint(obj))
        {
            return false;
        }
        // When there is no current basepoint, no confirmation is asked and the valid choice is
        // accepted.
        var compareBasepoint = _instance.GetBasepointFromModelManager();

        if (compareBasepoint != null && compareBasepoint != null)
        {
            var differentBasepoint = obj.Id != compareBasepoint.Id;
            // Choosing the basepoint already in use skips the dialog.
            if (differentBasepoint)
            {
                var result = MessageBoxService.ShowMessageBox(string.Empty,
                    Edits.T_BASEPOINT_CHANGE_WARNING_MAIN.Translate(), 
                    Edits.T_SELECTED_BASEPOINT.Translate(),
                    Edits.T_ESCAPE_BUTTON_OPTION.TranslateOption(), 
                    Edits.T_PROCEED_BUTTON_OPTION.TranslateOption());

                // A dialog closed without an answer counts like choosing Option1 and cancels the
                // commit; any other option proceeds.
                if (!result.HasValue || (result.HasValue && result.Value == MessageBoxCommands.MessageBoxResult.Option1))
                {
                    // cancel
                    return false;
                }
            }
        }


        return true;
    }

    /// <summary>
    /// Initialize returns the selector's full basepoint list unchanged.
    /// </summary>
    public List<PluginWeb_Basepoint> Initialize() => _instance.GetAllBasepoints();

    public PluginWeb_Basepoint GetCurrentBasepoint()
    {
        return _instance.GetBasepointFromModelManager();
    }

    public PluginWeb_Basepoint GetLastUploadedBasepoint()
    {
        return _instance.GetLastUploadedBasepoint();
    }
}
