/// <summary>
/// Singly linked node holding bounds, a next link, and an index that defaults to -1.
/// </summary>
internal sealed class IndexNode
{
    public Point2 bounds;
    public IndexNode next;
    public int index = -1;

    public IndexNode()
    {
    }
}
