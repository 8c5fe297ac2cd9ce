/*
 * Converts a ModelRecord into a BoxFileInfo by copying its ids, name, version, path and metadata;
 * a null record gives null.
 */
using System.Collections.Generic;

internal static class ModelRecordMapping
{
    internal static BoxFileInfo ToModelRecord(this ModelRecord record)
    {
        if (record == null)
        {
            return null;
        }

        var fileInfo = new BoxFileInfo();
        // A missing MasterID becomes the default value of its type rather than an empty id.
        fileInfo.SetMasterId(new EntityId?((EntityId)record.MasterID.GetValueOrDefault()));
        fileInfo.SetExternalId(record.ExternalID);
        // A missing FolderID is stored as -1.
        fileInfo.SetFolderId(new long?(record.FolderID.GetValueOrDefault(-1L)));
        fileInfo.SetBuildingModelId(record.BuildingModelID);
        fileInfo.SetBuildingModelBaseId(record.BuildingModelBaseID);
        fileInfo.SetDrawingExternalId(record.DrawingExternalID);
        fileInfo.SetBuildingModelExternalId(record.BuildingModelExternalID);
        fileInfo.Name = record.Name;
        fileInfo.SetVersion(record.Version);
        fileInfo.SetPath(record.Path);
        List<MetadataEntry> metadata = record.Metadata;
        // Null metadata stays null; otherwise each entry is converted through
        // MetadataEntryMapping.ToDatedItem.
        fileInfo.SetMetadata(metadata?.ConvertAll<IDatedItem>(MetadataEntryMapping.ToDatedItem));
        return fileInfo;
    }
}
