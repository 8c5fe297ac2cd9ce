/*
 * Forwards property-mapping requests from RPC callers to a property mapping service through the
 * mapping-source interface. Callers read mapping files, source and target properties with their
 * ids, and saved and user-input mappings, then commit or revert. Every method is a pass-through
 * except the commit, which copies the mapping list first.
 */
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
	[Command]
	internal class PropertyMappingServiceCommands : ServiceCommands, IMappingSource
	{
		private readonly PropertyMappingService _instance;

		internal PropertyMappingServiceCommands(PropertyMappingService instance) => _instance = instance;

		public override string CommandsNamespace
		{
			get => "disciplineMapping";
		}

		public List<PluginWeb_File> GetMappingFiles()
		{
			return _instance.GetPropertyMappingFiles();
		}

		public List<KeyValueRpc_IdString> GetSourceProperties()
		{
			return _instance.GetPropertySourcesWithIds();
		}

		public bool CommitPropertyMapping(
			List<PluginWeb_PropertyChanges> propertyChanges,
			List<KeyValueRpc_IdString> mappings,
			int nameFormatIndex)
		{
			// ToList builds a new list, so the service gets its own copy and cannot change the
			// caller's list. The name format index goes through unchecked.
			return _instance.TryCommitPropertyMapping(propertyChanges, mappings.ToList<KeyValueRpc_IdString>(),
				nameFormatIndex);
		}

		public List<KeyValueRpc_IdString> GetTargetProperties()
		{
			return _instance.GetTargetPropertiesWithIds();
		}

		public List<KeyValueRpc_IdString> GetSavedMappings()
		{
			return _instance.GetSavedPropertyMappings();
		}

		public bool RevertMappingToInitialState()
		{
			return _instance.RevertMappingToInitialState();
		}

		public List<KeyValueRpc_IdString> GetSavedUserInputMappings()
		{
			return _instance.GetSavedUserInputPropertyMappings();
		}

		public List<KeyValueStringString> GetPropertyValuesOnFiles(
			List<string> fileGuids,
			string propertyName,
			BimBuildingId propertyId)
		{
			// The property id is typed as BimBuildingId and, like the file GUIDs and the property
			// name, reaches the service unchanged.
			return _instance.GetPropertyValuesOnFiles(fileGuids, propertyName, propertyId);
		}
	}
}
