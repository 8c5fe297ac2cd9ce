/*
 * Connects an IFC configuration service to RPC callers through the committer interface, using
 * strings for commits and a string list from Initialize; every method passes straight through.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
	[Command]
	internal class IFCConfigurationServiceCommands : ServiceCommands, ICommitter<string, List<string>>
	{
		private readonly IfcConfigurationService _instance;

		internal IFCConfigurationServiceCommands(IfcConfigurationService instance) => _instance = instance;

		public override string CommandsNamespace
		{
			get => "ifcConfigurationService";
		}

		public void Commit(string obj)
		{
			_instance.CommitFunction(obj);
		}

		public bool CanCommit(string obj)
		{
			return _instance.CanCommitFunction(obj);
		}

		public List<string> Initialize()
		{
			return _instance.InitializeFunction();
		}

		/// <summary>
		/// Returns the current selection, which is kept apart from the list that Initialize gives.
		/// </summary>
		public string GetCurrentlySelectedIFCConfig()
		{
			return _instance.GetCurrentlySelectedIFCConfig();
		}
	}
}
