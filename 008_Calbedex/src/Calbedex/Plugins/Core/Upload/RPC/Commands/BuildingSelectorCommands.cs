/*
 * Backs the building picker by delegating to a BuildingSelector: Initialize builds the building
 * list, CanCommit validates a choice and Commit sets it.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands;

[CommandsRegistration]
internal class BuildingSelectorCommands : ServiceCommands, ICommitHandler<PluginWeb_BuildingCommitData,
    List<PluginWeb_Building>>
{
    private readonly BuildingSelector _instance;

    internal BuildingSelectorCommands(BuildingSelector instance)
        => _instance = instance;

    public override string CommandsNamespace => "BuildingSelectorCommands";

    /// <summary>
    /// Only the Building member of the commit data is used; the data object itself must not be
    /// null.
    /// </summary>
    public void Commit(PluginWeb_BuildingCommitData pluginWebBuildingCommitData)
        => _instance.SetSelectedBuilding(pluginWebBuildingCommitData.Building);

    public bool CanCommit(PluginWeb_BuildingCommitData pluginWebBuildingCommitData)
        => _instance.IsValidSelectedBuilding(pluginWebBuildingCommitData.Building);

    public List<PluginWeb_Building> Initialize() => _instance.CreateAndInitalizeBuildings();
}
