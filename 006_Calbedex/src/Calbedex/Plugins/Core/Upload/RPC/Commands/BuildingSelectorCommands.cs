/*
 * Backs building selection for upload: Initialize lists the project's buildings, CanCommit
 * validates the chosen building against the project, and Commit saves it as the selected building
 * through BuildingService.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands;
[Commands]
internal class BuildingSelectorCommands : CommandModule, ICommitHandler<PluginWeb_BuildingCommitData, List<PluginWeb_Building>>
{
    private readonly BuildingService _instance;

    internal BuildingSelectorCommands(BuildingService instance)
    {
        _instance = instance;
    }

    public override string CommandsNamespace => @"CalbedexClientServices_CalbedexBIM_Uploader_Building_Building_Commands";

    #region ICommitHandler

    public void Commit(PluginWeb_BuildingCommitData pluginWebBuildingCommitData)
    {
        _instance.SaveSelectedBuilding(pluginWebBuildingCommitData.Building);
    }

    /// <summary>
    /// Only the Building of the commit data is used here and in Commit; a null commit data object
    /// throws a NullReferenceException.
    /// </summary>
    public bool CanCommit(PluginWeb_BuildingCommitData pluginWebBuildingCommitData)
    {
        return _instance.ValidateProject(pluginWebBuildingCommitData.Building);
    }

    #endregion ICommitHandler

    public List<PluginWeb_Building> Initialize()
    {
        return _instance.GetProjectBuilding();
    }
}
