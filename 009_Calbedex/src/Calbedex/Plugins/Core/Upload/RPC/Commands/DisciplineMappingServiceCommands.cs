/*
 * Forwards discipline-mapping requests from RPC callers to a discipline mapping service through
 * the mapping-source interface. Callers can read mapping files, source and target disciplines,
 * saved mappings and saved user-input mappings, then commit or revert. Each method passes its
 * arguments straight to the service and returns the result unchanged.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
	[Command]
	internal class DisciplineMappingServiceCommands : ServiceCommands, IMappingSource
	{
		private readonly DisciplineMappingService _instance;

		internal DisciplineMappingServiceCommands(DisciplineMappingService instance) => _instance = instance;

		public override string CommandsNamespace
		{
			get => "disciplineMapping";
		}

		public List<PluginWeb_File> GetMappingFiles()
		{
			return _instance.GetDisciplineMappingFiles();
		}

		public List<KeyValueRpc_IdString> GetSourceProperties()
		{
			// Source disciplines come from a static method, so this call does not use the injected
			// service instance.
			return DisciplineMappingService.GetDisciplinesFromSystemDataSource();
		}

		public List<KeyValueRpc_IdString> GetTargetProperties()
		{
			return _instance.GetTargetDisciplines();
		}

		public bool CommitDisciplineMapping(
			List<PluginWeb_PropertyChanges> propertyChanges,
			List<KeyValueRpc_IdString> mappings)
		{
			// Both lists go to the service in the same order, and its boolean result is returned
			// as is.
			return _instance.TryCommitDisciplineMapping(propertyChanges, mappings);
		}

		public List<KeyValueRpc_IdString> GetSavedMappings()
		{
			return _instance.GetSavedDisciplineMappings();
		}

		public bool RevertMappingToInitialState()
		{
			return _instance.RevertDisciplineMappingToInitialState();
		}

		public List<KeyValueRpc_IdString> GetSavedUserInputMappings()
		{
			return _instance.GetSavedUserInputDisciplineMappings();
		}

		public List<KeyValueStringString> GetPropertyValuesOnFiles(
			List<string> fileGuids,
			string propertyName,
			BimBuildingId propertyId)
		{
			// The property id is typed as BimBuildingId and goes to the service unchanged, along
			// with the file GUIDs and the property name.
			return _instance.GetDisciplinePropertyValuesOnFiles(fileGuids, propertyName, propertyId);
		}
	}
}
