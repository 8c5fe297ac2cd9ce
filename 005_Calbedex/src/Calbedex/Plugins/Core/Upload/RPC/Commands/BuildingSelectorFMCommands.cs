/*
 * Exposes building-selector operations as commands over one BuildingSelectorService, unwrapping
 * the Building from the commit data for the check and commit steps. GetBuildingInBim fills in an
 * FM building's linked BIM building, first mapping an id by name when none is stored.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Command]
    internal class BuildingSelectorFMCommands : CommandProviderBase, ICommitHandler<PluginWeb_BuildingCommitData, List<PluginWeb_FMBuilding>>
    {
        private readonly BuildingSelectorService _instance;
        internal BuildingSelectorFMCommands(BuildingSelectorService instance)
        {
            _instance = instance;
        }
        
        public override string CommandsNamespace => "Calbedex.Plugins.Core.Services.BuildingSelectorFMCommands";
        
        public List<PluginWeb_FMBuilding> Initialize()
        {
            return _instance.GetFMBuildings();
        }
        
        public bool CanCommit(PluginWeb_BuildingCommitData pluginWebBuildingModelData)
        {
            return _instance.CanCommit(pluginWebBuildingModelData.Building);
        }
        
        public void Commit(PluginWeb_BuildingCommitData pluginWebBuildingModelData)
        {
            _instance.Commit(pluginWebBuildingModelData.Building);
        }
        
        public PluginWeb_FMBuilding GetBuildingInBim(PluginWeb_FMBuilding fmBuilding)
        {
            // A null id and an id that converts to 0 both count as unmapped, so either one
            // triggers the name-based lookup, which is keyed on MasterId.
            if (fmBuilding.BimBuildingBaseId == null || (long?)fmBuilding.BimBuildingBaseId == 0)
            {
                //Map the name to an item in the BIM
                fmBuilding.BimBuildingBaseId = (EntityId?)_instance.MapBuildingByName(fmBuilding.MasterId);
            }
            
            // The lookup can still yield null; the building then comes back with BimBuilding
            // untouched.
            if(fmBuilding.BimBuildingBaseId == null)
            {
                return fmBuilding;
            }
            
            // The caller's object is changed in place and returned, not copied.
            PluginWeb_Building bimBuilding = _instance.GetBuildingById((long)fmBuilding.BimBuildingBaseId.Value);
            fmBuilding.BimBuilding = bimBuilding;
            return fmBuilding;
        }
    }
}
