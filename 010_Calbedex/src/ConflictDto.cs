/// <summary>
/// A conflict record: the conflicting model id and the external id (005 names it ConflictRecord, with
/// SetConflictingModelId/SetExternalId); ConflictExtensions sets both.
/// </summary>
internal sealed class ConflictDto
{
    private long conflictingModelId;

    private string externalId;

    public void SetConflictingModelId(long value)
    {
        conflictingModelId = value;
    }

    public void SetExternalId(string value)
    {
        externalId = value;
    }
}
