/*
 * Commands for the "BuildingSelect" namespace: Initialize lists the host's buildings, CanCommit
 * asks the host to validate the chosen building, and Commit stores it. All three delegate to the
 * BuildingHost given at construction.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
	[Command]
	internal class BuildingSelectorCommands : ServiceCommands, ICommitter<PluginWeb_BuildingCommitData, List<PluginWeb_Building>>
	{
		private readonly BuildingHost _instance;

		internal BuildingSelectorCommands(BuildingHost instance)
		{
			_instance = instance;
		}


		public override string CommandsNamespace => "BuildingSelect";

		/// <summary>
		/// Only the Building inside the commit data is used, and the commit data itself must not be
		/// null.
		/// </summary>
		public void Commit(PluginWeb_BuildingCommitData pluginWebBuildingCommitData)
		{
			_instance.StoreSelectedBuilding(pluginWebBuildingCommitData.Building);
		}

		public bool CanCommit(PluginWeb_BuildingCommitData pluginWebBuildingCommitData)
		{
			return _instance.ValidateSelectedBuilding(pluginWebBuildingCommitData.Building);
		}

		public List<PluginWeb_Building> Initialize()
		{
			return _instance.GetBuildings();
		}
	}
}
