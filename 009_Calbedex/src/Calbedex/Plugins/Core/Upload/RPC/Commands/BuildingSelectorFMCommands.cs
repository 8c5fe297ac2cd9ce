/*
 * Exposes a building service to RPC callers through the committer interface. Initialize lists the
 * buildings, CanCommit asks the service whether the chosen building has level information, and
 * Commit hands that building to the service's largest-transform selection. GetBuildingInBim fills
 * in the BIM-side id and building on the record it is given, and returns that same object.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
	[Command]
	internal class BuildingSelectorFMCommands
		: ServiceCommands, ICommitter<PluginWeb_BuildingCommitData, List<PluginWeb_FMBuilding>>
	{
		private readonly FmBuildingService _instance;

		internal BuildingSelectorFMCommands(FmBuildingService instance) => _instance = instance;

		public override string CommandsNamespace
		{
			get => "buildingSelectorService";
		}

		public List<PluginWeb_FMBuilding> Initialize()
		{
			return _instance.GetAllFmBuildings();
		}

		public bool CanCommit(PluginWeb_BuildingCommitData pluginWebBuildingModelData)
		{
			return _instance.CheckIfTheSelectedBuildingHasLevelInfo(pluginWebBuildingModelData.Building);
		}

		public void Commit(PluginWeb_BuildingCommitData pluginWebBuildingModelData)
		{
			_instance.SelectLargestTransformOfSelectedBuilding(pluginWebBuildingModelData.Building);
		}

		public PluginWeb_FMBuilding GetBuildingInBim(PluginWeb_FMBuilding fmBuilding)
		{
			var num = fmBuilding.BimBuildingBaseId;
			// A missing id and an id whose numeric value is 0 are both treated as unset, so the id
			// is looked up again from the record's MasterId.
			if (!num.HasValue || (long) num.Value == 0L)
			{
				var fromCalbedexBuildingId = _instance.GetFromCalbedexBuildingId(fmBuilding.MasterId);
				// If that lookup finds nothing, the id is set to null, so a stored 0 turns into
				// null.
				fmBuilding.BimBuildingBaseId = !fromCalbedexBuildingId.HasValue
					? new BimBuildingId?()
					: new BimBuildingId?((BimBuildingId) fromCalbedexBuildingId.GetValueOrDefault());
			}
			// With no id, the record comes back with BimBuilding left unchanged.
			if (!fmBuilding.BimBuildingBaseId.HasValue)
				return fmBuilding;
			num = fmBuilding.BimBuildingBaseId;
			var building = _instance.GetBimBuilding((long) num.Value);
			fmBuilding.BimBuilding = building;
			return fmBuilding;
		}
	}
}
