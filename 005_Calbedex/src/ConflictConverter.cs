internal static class ConflictConverter {
    /// <summary>
    /// Extension method; a null conflict maps to null instead of throwing.
    /// </summary>
    public static ConflictRecord ToConflictRecord(this AllocationModels.AllocationConflict conflict) {
        if (conflict == null) {
            return null;
        }

        ConflictRecord record = new ConflictRecord();
        record.SetConflictingModelId(conflict.ConflictingModelId);
        record.SetExternalId(conflict.ExternalId);
        return record;
    }
}
