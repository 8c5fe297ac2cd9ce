/// <summary>
/// Selection with a lock flag, upload items, task groups and a title.
/// </summary>
internal sealed class SelectionState
{
    public bool IsLocked;

    public System.Collections.Generic.List<ModelUpload> Items;

    public System.Collections.Generic.List<TaskEntry> Groups;

    public string Title;
}
