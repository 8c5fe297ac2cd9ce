/*
 * Maps an FmUploadSource onto an FmUploadData by copying the model and base ids and converting
 * room-level mappings and BIM data through their converters.
 */
using System.Collections.Generic;
using System.Linq;
using FieldManagement;

internal static class UploadDataExtensions
{
    public static FmUploadData ToUploadData(this FmUploadSource bim2019UploadData)
    {
        // A null source gives null rather than an empty result.
        if (bim2019UploadData == null)
        {
            return null;
        }
        
        // Null mappings become an empty list, so RoomLevelMappings is never null.
        var result = new FmUploadData
        {
            BuildingModelIds = bim2019UploadData.SelectedModelIds,
            BuildingBaseId = bim2019UploadData.BuildingUploadData,
            BaseBuildingModelId = bim2019UploadData.SelectedBaseModelId,
            RoomLevelMappings = bim2019UploadData.ModelToBuildingMappings == null
                ? new List<RoomLevelMapping>()
                : bim2019UploadData.ModelToBuildingMappings.Select(m => RoomLevelMappers.ToRoomLevelMapping(m))
                    .ToList(),
            BIMData = BimDataConverter.ToBimData(bim2019UploadData.BimData)
        };
        return result;
    }
}
