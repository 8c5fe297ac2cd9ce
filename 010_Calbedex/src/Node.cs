/// <summary>
/// Singly linked node holding a point; Index starts at -1 until assigned.
/// </summary>
internal sealed class Node
{
    public Point2D Value;

    public Node Next;

    public int Index = -1;
}
