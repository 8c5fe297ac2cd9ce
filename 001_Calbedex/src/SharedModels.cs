using System.Collections.Generic;
using System.Runtime.InteropServices;








internal sealed class TreeData
{
    public bool IsEnabled;
    public List<ProjectRecord> Layers;
    public List<ProjectDocument> Items;
    public string Label;
}


/// <summary>
/// Keeps tree links and sibling links side by side, so any reshaping code has to keep Left, Right,
/// Next, Previous and Parent in step.
/// </summary>
internal sealed class TreeNode
{
    public TextValue Category;
    public TextValue Label;
    public long Identifier;
    public double Weight;
    public int Depth;
    public int Order;
    public int Level;
    public NodeKind Kind;
    public TreeNode Left;
    public TreeNode Right;
    public TreeNode Next;
    public TreeNode Previous;
    public TreeNode Parent;
    public NodeSource Source;
    public NodeTarget Target;
    internal bool IsLocked;
    internal NodeOwner Owner;
}

/// <summary>
/// Native code reads this struct with 4-byte packing and a fixed size of 28 bytes, so Header and
/// Body together must fit that size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4, Size = 28)]
internal struct SheetLayout
{
    public SheetHeader Header;
    public SheetBody Body;
}

public enum ViewType
{
    None = 0,
    View = 1,
    Drawing = 2,
    Model = 3,
    IFC = 4
}


public enum FieldType
{
    Unknown = 0,
    Text = 1,
    Date = 2,
    List = 3,
    Folder = 4
}

