/// <summary>
/// Extension that turns uncommitted model info into a Timestamp, carrying Id as ticks and
/// UploadedDate as capture time; null yields null.
/// </summary>
internal static class UncommittedModelMapper
{
    public static Timestamp ToModelInfo(this ProgramElement.UncommittedModelInfo modelInfo)
    {
        if (modelInfo == null)
        {
            return null;
        }

        var timestamp = new Timestamp();
        timestamp.SetTicks(modelInfo.Id);
        timestamp.SetCapturedAt(modelInfo.UploadedDate);
        return timestamp;
    }
}
