/*
 * Plain data records for section settings, bounding boxes, grids, trees and sheet layouts, plus
 * enums for view, sheet view, field and auth kinds. None of them carries behavior.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Because this is a struct with List fields, a copy shares the same Planes list, so changing the
/// list through one copy shows up in the other.
/// </summary>
public struct SectionSpec
{
    public string Type;
    public int Version;
    public List<ClippingPlane> Planes;
    public System.Nullable<OrientedBoundingBox> OrientedBox;
    public bool Enabled;
    public bool Linked;
}

public struct OrientedBoundingBox
{
    public string Type;
    public int Version;
    public bool Enabled;
    public List<List<double>> Box;
    public List<double> Rotation;
}

internal sealed class NamePair
{
    public string Key;
    public string Value;
}

internal sealed class ModelOptions
{
    public string Name;
    public string Description;
    public bool IsEnabled;
    public bool IsHidden;
}


internal sealed class GridSettings
{
    public string Name;
    public double Scale;
    public int Width;
    public int Height;
    public int Columns;
    public int Rows;
    public double OffsetX;
    public double OffsetY;
}

internal sealed class LabeledValue
{
    public string Key;
    public string Value;
    public string Label;
}

internal sealed class TreeData
{
    public bool IsEnabled;
    public List<ProjectRecord> Layers;
    public List<ProjectDocument> Items;
    public string Label;
}

internal sealed class Rectangle4d
{
    public double X;
    public double Y;
    public double Width;
    public double Height;
}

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
/// Pack = 4 caps field alignment at four bytes, and Size = 28 makes the marshalled size at least 28
/// bytes, padding the end if Header and Body are smaller.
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

public enum SheetViewType
{
    Drawing = 0,
    FloorPlan = 1,
    CeilingPlan = 2,
    EngineeringPlan = 3,
    AreaPlan = 4,
    Elevation = 5,
    /// <summary>
    /// Values jump from 5 to 20, 30 and 40, so they are not contiguous and cannot serve as array
    /// indexes.
    /// </summary>
    Section = 20,
    Detail = 21,
    Sheet = 30,
    Document = 40
}

public enum FieldType
{
    Unknown = 0,
    Text = 1,
    Date = 2,
    List = 3,
    Folder = 4
}

/// <summary>
/// Members start at 1, so default(AuthMode), the value of an unset field, is 0 and matches no named
/// mode.
/// </summary>
internal enum AuthMode
{
    NordeBexAuth = 1,
    ServiceToken = 2
}
