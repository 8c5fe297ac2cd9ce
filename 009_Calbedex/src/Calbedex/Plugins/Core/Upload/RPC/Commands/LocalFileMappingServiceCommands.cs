/*
 * Connects a local file mapping service to RPC callers. Initialize lists the file mappings,
 * CanCommit checks a changed list, Commit stores it, and GetBuildingName gives the name shown
 * alongside them.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
	[Command]
	internal class LocalFileMappingServiceCommands
		: ServiceCommands,
			ICommitter<List<PluginWeb_LocalFileMappingData>, List<PluginWeb_LocalFileMappingData>>
	{
		private readonly LocalFileMappingService _instance;

		internal LocalFileMappingServiceCommands(LocalFileMappingService instance) => _instance = instance;

		public override string CommandsNamespace
		{
			get => "LocalFileMappingService";
		}

		public List<PluginWeb_LocalFileMappingData> Initialize()
		{
			return _instance.GetLocalFileMappingData();
		}

		public string GetBuildingName()
		{
			// The name comes from the service, not from the mapping list.
			return _instance.GetBuildingName();
		}

		public bool CanCommit(List<PluginWeb_LocalFileMappingData> commitFiles)
		{
			return _instance.CheckLocalFileMapping(commitFiles);
		}

		public void Commit(List<PluginWeb_LocalFileMappingData> commitFiles)
		{
			// Commit does not run CanCommit itself, so a caller who needs the check must run it
			// first.
			_instance.CommitLocalFileMapping(commitFiles);
		}
	}
}
