/*
 * Command layer for the building selector window. Every member forwards straight to the window
 * given to the constructor, which holds all the state. It implements the generic command interface
 * with BuildingModel as the committed item and a list of building models returned on activation.
 */
using System.Collections.Generic;
using System.Windows;
using PluginCore.Shared.Models;

namespace PluginCore.Upload.Internal.Commands
{
  internal class BuildingSelectorCommands : 
    AbstractCommand,
    ICommand<BuildingModel, List<BuildingModel>>
  {
    private readonly IBuildingSelectorWindow _instance;

    internal BuildingSelectorCommands(IBuildingSelectorWindow instance) => _instance = instance;

    public override string CommandsNamespace => "PLUGIN_NAMESPACE";

    public List<BuildingModelsExtended> GetBuildingModels(int buildingId)
    {
      return _instance.GetBuildingModels(buildingId);
    }

    public void Commit(BuildingModel obj) => _instance.Commit(obj);

    public bool CanCommit(BuildingModel obj) => _instance.CanCommit(obj);

    public List<BuildingModel> Activate() => _instance.Activate();
  }
}
