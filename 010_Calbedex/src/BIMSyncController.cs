/*
 * Maps an exported FileLayout onto the FmUploadData model used by the upload RPC. The offsets fill
 * the three building id fields, each entry becomes a room-level mapping, and the header becomes
 * BIM data. FlowSettings is a response carrying a single flag.
 */
using System.Collections.Generic;
using System.Linq;

internal sealed class FlowSettings : ApiResponse
{
    public bool UseNewFlow { get; set; }
}

internal static class UploadDataMapper
{
    /// <summary>
    /// 将FileLayout转换为UploadData
    /// </summary>
    /// <param name="fileLayout">导出的文件布局</param>
    /// <returns>UploadData对象</returns>
    public static ZeroConfigService.UploadRPC.Models.FmUploadData ToUploadData(this FileLayout fileLayout)
    {
        // A null layout yields null, not an empty upload object, so callers must check the result.
        if (fileLayout == null)
            return null;

        List<ZeroConfigService.UploadRPC.Models.RoomLevelMapping> roomLevelMappings =
            fileLayout.Entries?.Select(ExportInfoMapper.ToRoomLevelMapping).ToList();

        // A null Entries leaves the list null after the ?. chain, so an empty list replaces it and
        // RoomLevelMappings is never null.
        if (roomLevelMappings == null)
            roomLevelMappings = new List<ZeroConfigService.UploadRPC.Models.RoomLevelMapping>();

        // 创建UploadData对象
        var uploadData = new ZeroConfigService.UploadRPC.Models.FmUploadData
        {
            BuildingModelIds = fileLayout.Offsets,
            BuildingBaseId = fileLayout.FirstOffset,
            BaseBuildingModelId = fileLayout.LastOffset,
            RoomLevelMappings = roomLevelMappings,
            BIMData = Commit3dExtensions.ToCommit3dFM(fileLayout.Header)
        };

        return uploadData;
    }
}
