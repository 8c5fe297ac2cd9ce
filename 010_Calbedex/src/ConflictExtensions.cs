/// <summary>
/// Extensions for allocation conflicts.
/// </summary>
internal static class ConflictExtensions
{
    /// <summary>
    /// Converts the conflict to a conflict record.
    /// </summary>
    /// <param name="conflict">The conflict.</param>
    /// <returns>The record, or null when the conflict is null.</returns>
    public static ConflictDto ToConflictRecord(this ProgramElement.AllocationConflict conflict)
    {
        // A null conflict yields a null record rather than throwing.
        if (conflict == null)
        {
            return null;
        }

        // The record copies only the conflicting model id and the external id.
        var record = new ConflictDto();
        record.SetConflictingModelId(conflict.ConflictingModelId);
        record.SetExternalId(conflict.ExternalId);
        return record;
    }
}
