/// <summary>
/// Maps an agh to a new UploadInfo by copying three of its values and the results of three of its
/// methods. A null source maps to null rather than throwing.
/// </summary>
internal static class UploadInfoMapper
{
    public static mz.UploadInfo ToUploadInfo(this agh source)
    {
        if (source == null)
        {
            return null;
        }

        mz.UploadInfo fileUploadInfo = new mz.UploadInfo
        {
            UploadSlotGuid = source.wrw,
            FileName = source.FileName,
            FileExternalId = source.wrx,
            GeometrySelection = source.juj(),
            BoundingVolume = source.jul(),
            DbeData = source.jun()
        };

        return fileUploadInfo;
    }
}
