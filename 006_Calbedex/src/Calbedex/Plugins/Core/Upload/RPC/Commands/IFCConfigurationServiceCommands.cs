/*
 * Lets RPC callers under "Rpc.IFCConfigurationService" list IFC configurations, check and commit a
 * chosen one, and read the current selection, all by forwarding to one IfcConfigurationService.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    using System.Collections.Generic;

    [Commands]
	class IFCConfigurationServiceCommands : CommandModule, ICommitHandler<string, List<string>>
	{
		private readonly IfcConfigurationService _instance;

		internal IFCConfigurationServiceCommands(IfcConfigurationService instance)
		{
			_instance = instance;
		}

		public override string CommandsNamespace => "Rpc.IFCConfigurationService";

		public void Commit(string obj)
		{
			_instance.Commit(obj);
		}

		/// <summary>
		/// Commit does not run this check itself; any such check is left to the caller or the
		/// service.
		/// </summary>
		public bool CanCommit(string obj)
		{
			return _instance.CommitIsPossible(obj);
		}

		public List<string> Initialize()
		{
			return this._instance.Initialize();
		}

		public string GetCurrentlySelectedIFCConfig()
		{
			return this._instance.GetCurrentlySelectedIFCConfig();
		}
	}
}
