/// <summary>
/// Tree node with a label, a leaf check and combining with another node.
/// </summary>
internal interface ITreeNode
{
    string GetLabel();

    ITreeNode Combine(ITreeNode other);

    bool IsLeaf();
}
