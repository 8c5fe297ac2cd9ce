/*
 * Sends level-creation requests from RPC callers to a level creation service. Initialize reads the
 * list from base data, CanCommit checks a list, Commit writes it, and the revert command restores
 * the base data.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
	[Command]
	internal class LevelCreationServiceCommands : ServiceCommands, ICommitter<
		List<PluginWeb_LevelCreation>,
		List<PluginWeb_LevelCreation>>
	{
		private readonly LevelCreationService _instance;

		internal LevelCreationServiceCommands(LevelCreationService instance) => _instance = instance;

		public override string CommandsNamespace
		{
			get => "disciplineMapping";
		}

		public void Commit(List<PluginWeb_LevelCreation> obj)
		{
			// Commit does not call CanCommit itself, so a caller who wants the check must call
			// CanCommit first.
			_instance.CommitLevelCreation(obj);
		}

		public bool RevertLevelCreationToLastUploadedState()
		{
			return _instance.RevertLevelCreationToBaseData();
		}

		public bool CanCommit(List<PluginWeb_LevelCreation> obj)
		{
			return _instance.CheckLevelCreation(obj);
		}

		public List<PluginWeb_LevelCreation> Initialize()
		{
			return _instance.GetLevelCreationFromBase();
		}
	}
}
