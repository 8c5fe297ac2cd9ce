/*
 * Converts a tree item to a BoxFileInfo and returns null for null input; a missing MasterID
 * becomes its type's default before the cast, a missing FolderID becomes -1, and null Metadata
 * stays null while other metadata entries are mapped one by one.
 */
using System.Collections.Generic;

internal static class ModelExtensions
{
	internal static BoxFileInfo ToModelData(this PluginsTreeItem t)
	{
		if (t == null) { return null; }

		var dto = new BoxFileInfo();
		dto.SetMasterID((EntityId)t.MasterID.GetValueOrDefault());
		dto.SetExternalID(t.ExternalID);

		dto.SetFolderID(t.FolderID ?? -1);
		dto.SetBuildingModelID(t.BuildingModelID);
		dto.SetBuildingModelBaseID(t.BuildingModelBaseID);
		dto.SetDrawingExternalID(t.DrawingExternalID);
		dto.SetBuildingModelExternalID(t.BuildingModelExternalID);
		dto.Name = t.Name;
		dto.SetVersion(t.Version);
		dto.SetPath(t.Path);
		dto.SetMetadata(t.Metadata is null
			? null
			: t.Metadata.ConvertAll<IDisplayItem>(DisplayItemMapper.ToDisplayItem));

		return dto;
	}
}
