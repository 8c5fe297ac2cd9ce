// ReSharper disable once CheckNamespace

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	using System.Collections.Generic;

	using Client.Shared.Models;

	// ReSharper disable once UnusedType.Global
	internal class PluginWeb_PropertyChanges
	{
		public string Guid
		{
			get => _guid;
			set => _guid = value;
		}

		/// <summary>
		/// Both the GUID and the change list start null and are only filled through these setters,
		/// so readers need to check for null before iterating.
		/// </summary>
		public List<KeyValueRpc_IdObject> Changes
		{
			get => _idObjects;
			set => _idObjects = value;
		}

		private string                 _guid;
		private List<KeyValueRpc_IdObject> _idObjects;
	}
}
