/*
 * Backs basepoint selection for upload: it lists the used basepoints, the current one and the last
 * uploaded one, and commits a chosen basepoint through BasepointService. CanCommit gates the save:
 * it rejects missing data or an invalid CRS and asks the user to confirm before replacing a
 * different basepoint already in use.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Commands;

using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using MessageBoxButtonResult = TalbeZa.Core.SharedCommands.MessageBoxCommands.MessageBoxButtonResult;

// BasepointSelectorCommands
[Commands]
internal class BasepointSelectorCommands : CommandModule, ICommitHandler<PluginWeb_Basepoint, List<PluginWeb_Basepoint>>
{
    private readonly BasepointService _instance;

    internal BasepointSelectorCommands(BasepointService instance)
    {
        _instance = instance;
    }

    public override string CommandsNamespace => @"WebUI.CalbedexBIMBasepointSelector_ServiceCommands_Commands";

    #region ICommitHandler

    public void Commit(PluginWeb_Basepoint obj)
    {
        _instance.SaveWebBasepoint(obj);
    }

    public bool CanCommit(PluginWeb_Basepoint obj)
    {
        if (obj == null || string.IsNullOrEmpty(obj.Id)) return false;

        // validate correct CRS
        if (_instance.ValidateCrs(obj) == false) return false;

        // check if basepoint has been changed
        var currentUsedBasepoint = _instance.GetUsedBasepoint();

        // With no basepoint in use, or the same Id chosen again, the commit goes through without
        // asking.
        if (currentUsedBasepoint != null)
        {
            if (obj.Id != currentUsedBasepoint.Id)
            {
                var result = MessageBoxHelper.Show(
                    string.Empty,
                    MessageTexts.BasepointsTitle.Translate(),
                    MessageTexts.BasepointChangedMessage.Translate(),
                    MessageTexts.ConfirmChangeButton.TranslateButton(),
                    MessageTexts.CancelChangeButton.TranslateButton()
                );

                // Confirm is passed as the left button and cancel as the right one, so a
                // right-button click or no result at all blocks the commit.
                if (!result.HasValue || result.Value == MessageBoxButtonResult.RightButtonClicked) return false;
            }
        }

        return true;
    }

    #endregion ICommitHandler


    public List<PluginWeb_Basepoint> Initialize()
    {
        return _instance.GetUsedBasepoints();
    }

    public PluginWeb_Basepoint GetCurrentBasepoint()
    {
        return _instance.GetUsedBasepoint();
    }

    public PluginWeb_Basepoint GetLastUploadedBasepoint()
    {
        return _instance.GetLastUploadedBasepoint();
    }
}
