/// <summary>
/// Value type holding one ArchiveHeader and two ModelTreeNode references, which the constructor
/// sets once and readonly fields expose.
/// </summary>
[Version(1)]
[MarshalHint]
internal struct Triplet
{
    public readonly ArchiveHeader Primary;
    public readonly ModelTreeNode Secondary;
    public readonly ModelTreeNode Tertiary;

    public Triplet(ArchiveHeader primary, ModelTreeNode secondary, ModelTreeNode tertiary)
    {
        Primary = primary;
        Secondary = secondary;
        Tertiary = tertiary;
    }
}
