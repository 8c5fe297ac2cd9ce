/*
 * Builds a flat box-file record from either a stored box file or a file-info plus status-data
 * pair. Both factories fill the same fields. A missing folder id falls back to -1, and a folder id
 * of -1 gives an empty path. The second factory tolerates nulls at every step. It finds the status
 * property definition by context -988, then takes the file's property value with the same context
 * to derive the selected status id and the dropdown.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	using System;
	using System.Linq;
	using System.Runtime.Serialization;
	using Client.Build.Models.BoxCad;

	public class PluginWeb_BoxData
	{
		string _boxName = string.Empty;
		EntityId? _masterId;
		/// <summary>
		/// Starts at -1, the same value both factories use when no folder id is available.
		/// </summary>
		EntityId? _folderId = (EntityId)(-1L);
		string _path = "";
		string _version = "";
		bool _statusCodeRequired;
		EntityId? _selectedStatusId;
		BoxPropertyDropdown _statusDropdown;
		
		[DataMember(IsRequired = false)]
		public string BoxName{ get{ return _boxName; } set{ _boxName = value; } }
		public EntityId? MasterId{ get{ return _masterId; } set{ _masterId = value;}}
		public EntityId? FolderId{ get{ return _folderId; } set{ _folderId = value; } }
		public string Path{ get{ return _path; } set{ _path = value; } }
		public string Version{ get{ return _version; } set{ _version = value; } }
		public bool StatusCodeRequired { get {return _statusCodeRequired; } set { _statusCodeRequired = value; } }
		public EntityId? SelectedStatusId { get {return _selectedStatusId; } set { _selectedStatusId = value; } }
		public BoxPropertyDropdown StatusDropdown { get {return _statusDropdown; } set { _statusDropdown = value; } }

		public PluginWeb_BoxData() { }
		
		public static PluginWeb_BoxData From(StoredBoxFile boxFile) {
			var myData = new PluginWeb_BoxData () {
					BoxName 						= boxFile.GetName () ?? string.Empty,
					FolderId 						= boxFile.ParentFolderId ?? (EntityId)(-1L),
					Path 							= (long?)boxFile.ParentFolderId == -1 ? "" : boxFile.GetPath(),
					MasterId            = boxFile.GetNativeBIM360FileMasterID(),
					Version							= boxFile.GetCurrentVersion (),
					SelectedStatusId 				= boxFile.GetStatusId (),
					StatusCodeRequired 				= boxFile.UsingStatusCode (),
					StatusDropdown 					= boxFile.GetStatus ()
				};
			return myData; 
		}
		
		public static PluginWeb_BoxData From(BoxFileInfo boxFile, BoxStatusData boxData)
		{
			// Takes the first definition that passes the context check below; stays null when
			// boxData, its property list or any match is absent.
			var property = boxData?.GetBoxProperties()?.FirstOrDefault(DefaultInvariantNativeStatusBoxInternalPropertyDef);
			var value = boxFile?.GetPropertyValues()?.FirstOrDefault(item => (long?)item?.GetContext() == (long?)property?.GetContext());
			// SelectedStatusId is null when the value, its key or the parse is missing or fails.
			// Otherwise it is the parsed key.
			var myData = new PluginWeb_BoxData
				{
					BoxName = boxFile?.Name ?? string.Empty,
					FolderId = (EntityId)(boxFile?.GetFolderId() ?? -1L),
					Path = boxFile != null && boxFile.GetFolderId() == -1 ? "" : boxFile?.GetPath(),
					MasterId = boxFile?.GetNativeBIM360FileMasterID(),
					Version = boxFile?.GetCurrentVersion(),
					SelectedStatusId = EntityId.TryParse(value?.GetKeyValue()?.Key, out var statusId) ? statusId : (EntityId?)null,
					StatusCodeRequired = boxData?.IsStatusCodeRequired() ?? false,
					StatusDropdown = IdFormatter.BuildStatusDropdown(property, value),
				};

			return myData;
		}
		
		/// <summary>
		/// A null definition has a null context, which never equals -988, so it is skipped rather
		/// than throwing.
		/// </summary>
		private static bool DefaultInvariantNativeStatusBoxInternalPropertyDef(IFieldDefinition property)
		{
			return (long?)property?.GetContext() == -988L;
		}
	}
}
