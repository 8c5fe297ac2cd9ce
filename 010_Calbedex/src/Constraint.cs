/// <summary>
/// One entry count of a report model: its own id, the id it counts for, the count.
/// </summary>
internal sealed class Constraint
{
    public EntityId Id;

    public EntityId TargetId;

    public int EntryCount;
}
