/// <summary>
/// One entry count of a report model: its own id, the id it counts for, the count. Written for this
/// project from its readers (ReportModel.GetEntryCount, ModelMerger, PropertyValidator).
/// </summary>
internal sealed class Constraint
{
    public EntityId Id;

    public EntityId TargetId;

    public int EntryCount;
}
