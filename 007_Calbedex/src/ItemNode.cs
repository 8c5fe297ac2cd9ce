/// <summary>
/// Tree item with an id, a nullable parent id (so it can be a root), a name, write permission, and
/// required drawing and model metadata ids.
/// </summary>
internal sealed class ItemNode
{
    public long ID;

    public System.Nullable<long> ParentID;

    public string Name;

    public bool CanWrite;

    public System.Collections.Generic.List<long> RequiredDrawingMetadata;

    public System.Collections.Generic.List<long> RequiredModelMetadata;
}
