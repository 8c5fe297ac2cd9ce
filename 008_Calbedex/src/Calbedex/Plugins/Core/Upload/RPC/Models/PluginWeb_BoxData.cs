/*
 * Builds the box payload sent to the plugin web layer, either from a master box or from a box with
 * its file update. Both factories fill the same properties. A folder id of -1 stands for no known
 * folder, and in that case Path is left empty. The second factory accepts null inputs, and it
 * takes the selected status from the box's property entry whose scope matches the chosen status
 * info.
 */
using System;
using System.Runtime.Serialization;
using System.Linq;

using System.Text.Json;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Client.Boxes.Businesses;
using MasterBox = Calbedex.Plugins.Core.Client.Boxes.Businesses.MasterBox;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	public class PluginWeb_BoxData
	{
		public PluginWeb_BoxData() { }

		/// <summary>
		/// Copies values from the master box's own getters. A null name becomes an empty string,
		/// and a null folder id becomes -1.
		/// </summary>
		public static PluginWeb_BoxData From(MasterBox boxFile)
		{
			return new PluginWeb_BoxData
			{
				BoxName = boxFile.Name ?? string.Empty,
				FolderId = boxFile.FolderId ?? (EntityId)(-1L),
				Path = (long?)boxFile.FolderId == -1L ? "" : boxFile.GetParentFolderPath(),
				MasterId = boxFile.GetMasterId(),
				Version = boxFile.GetVersionName(),
				SelectedStatusId = boxFile.GetBIMStatus(),
				StatusCodeRequired = boxFile.GetStatusCodeRequired(),
				StatusDropdown = boxFile.GetStatusDropdown(),
			};
		}

		public static PluginWeb_BoxData From(Box boxFile, FileUpdate boxData)
		{
			var statusInfos = boxData?.StatusCodeInfos;
			// Takes the first status info whose scope is -988. The result is null when boxData or
			// its list is null, or when nothing matches.
			var statusInfo = statusInfos?.FirstOrDefault(info => (long?)info?.GetScope() == -988L);
			// The selected status is the first property entry on the box that has the same scope
			// as that status info.
			var selectedBoxStatus = boxFile?.PropertyEntries?.FirstOrDefault(entry => (long?)entry?.GetScope() == (long?)statusInfo?.GetScope());

			// SelectedStatusId stays null unless the entry's pair key parses as an EntityId.
			// StatusCodeRequired is true only when boxData exists and its flag is true.
			return new PluginWeb_BoxData
			{
				BoxName = boxFile?.Name ?? string.Empty,
				FolderId = (EntityId)(boxFile?.ParentFolderId ?? -1L),
				Path = boxFile?.ParentFolderId == -1 ? "" : boxFile?.ParentFolderPath,
				MasterId = boxFile?.GetMasterId(),
				Version = boxFile?.LatestVersion,
				SelectedStatusId = EntityId.TryParse(selectedBoxStatus?.GetPairValue()?.Key, out var statusID) ? statusID : (EntityId?)null,
				StatusCodeRequired = boxData?.StatusCodeRequired == true,
				StatusDropdown = statusInfo.WithSelectableValues(selectedBoxStatus),
			};
		}

		[DataMember(IsRequired = false)]
		public string BoxName { get; set; } = string.Empty;
		public EntityId? MasterId { get; set; }
		/// <summary>
		/// Defaults to -1, the same value both factories use when no folder is known.
		/// </summary>
		public EntityId? FolderId { get; set; } = (EntityId)(-1L);
		public string Path { get; set; } = "";
		public string Version { get; set; } = "";
		public bool StatusCodeRequired { get; set; } = false;
		public EntityId? SelectedStatusId { get; set; }

		public BoxPropertyDropdown StatusDropdown { get; set; }
	}
}
