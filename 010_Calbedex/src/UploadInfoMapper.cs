/// <summary>
/// Maps upload files to the upload information sent with them.
/// </summary>
internal static class UploadInfoMapper
{
    /// <summary>
    /// A null file gives null, so callers can pass an absent file without checking.
    /// </summary>
    public static ProgramElement.UploadInfo ToUploadInfo(this UploadFile file)
    {
        if (file == null)
        {
            return null;
        }

        ProgramElement.UploadInfo info = new ProgramElement.UploadInfo();
        info.UploadSlotGuid = file.wrs;
        info.FileName = file.FileName;
        info.FileExternalId = file.wrt;
        info.GeometrySelection = file.mup();
        info.BoundingVolume = file.mur();
        info.DbeData = file.mut();
        return info;
    }
}
