/*
 * Sends level-mapping requests from RPC callers to a level mapping service. Initialize reads
 * mappings from base data, CanCommit checks a list, Commit stores it, and the revert command
 * restores the base.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
	[Command]
	internal class LevelMappingServiceCommands : ServiceCommands, ICommitter<
		List<PluginWeb_LevelMapping>,
		List<PluginWeb_LevelMapping>>
	{
		private readonly LevelMappingService _instance;

		internal LevelMappingServiceCommands(LevelMappingService instance) => _instance = instance;

		public override string CommandsNamespace
		{
			get => "disciplineMapping";
		}

		public void Commit(List<PluginWeb_LevelMapping> obj)
		{
			// Commit does not run CanCommit itself, so callers must call that check first when
			// they need it.
			_instance.CommitLevelMapping(obj);
		}

		public bool RevertLevelMappingToLastUploadedState()
		{
			return _instance.RevertLevelMappingBase();
		}

		public bool CanCommit(List<PluginWeb_LevelMapping> obj)
		{
			return _instance.CheckLevelMapping(obj);
		}

		public List<PluginWeb_LevelMapping> Initialize()
		{
			return _instance.GetLevelMappingFromBase();
		}
	}
}
