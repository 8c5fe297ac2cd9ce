using System.Xml.Linq;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using Newtonsoft.Json;
using FluentValidation;
using wfc = System.Windows.Forms.Control;

/// <summary>
/// Represents a rectangle given by its position and size.
/// </summary>
internal struct Bounds
{
    /// <summary>
    /// Top coordinate.
    /// </summary>
    private int _top;
    /// <summary>
    /// Left coordinate.
    /// </summary>
    private int _left;
    /// <summary>
    /// Width.
    /// </summary>
    private int _width;
    /// <summary>
    /// Height.
    /// </summary>
    private int _height;
    /// <summary>
    /// Initializes a new instance of the <see cref="Bounds"/> structure.
    /// </summary>
    public Bounds(int p0, int p1, int p2, int p3)
    {
        // The first argument is Left and the second is Top, so Bounds(10, 20, 30, 40) gives Left
        // 10, Top 20, Width 30, Height 40.
        this.Top = p1;
        this.Left = p0;
        // Width and height are stored as given, with no check, so zero or negative sizes are kept.
        this.SetWidth(p2);
        this.SetHeight(p3);
    }
    /// <summary>
    /// Gets or sets the top coordinate.
    /// </summary>
    public int Top
    {
        get
        {
            return _top;
        }

        set => _top = value;
    }
    /// <summary>
    /// Gets or sets the left coordinate.
    /// </summary>
    public int Left
    {
        get
        {
            return _left;
        }

        set => _left = value;
    }
    /// <summary>
    /// Gets the width.
    /// </summary>
    public int GetWidth()
    {
        return _width;
    }

    /// <summary>
    /// Sets the width.
    /// </summary>
    public void SetWidth(int p0)
    {
        this._width = p0;
    }

    /// <summary>
    /// Gets the height.
    /// </summary>
    public int GetHeight()
    {
        return _height;
    }

    /// <summary>
    /// Sets the height.
    /// </summary>
    public void SetHeight(int p0)
    {
        this._height = p0;
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        string formatString = StringResolver.ResolveString(194123457);
        // The format string gets Left, Top, width and height, in that order.
        object[] array = new object[4];
        array[0] = Left;
        array[1] = Top;
        array[2] = GetWidth();
        array[3] = GetHeight();
        return string.Format(formatString, array);
    }
}
internal sealed class CompositeNode : SegmentBase
{
    /// <summary>
    /// Child segments.
    /// </summary>
    public List<SegmentBase> Children;
    /// <summary>
    /// Creates a new instance of the <see cref="CompositeNode"/> class.
    /// </summary>
    public CompositeNode(List<SegmentBase> children, int elementId, int nestingLevel)
    {
        this.Children = children;
        // The elementId argument goes into _NestingLevel and nestingLevel into CurrentVersion;
        // callers must pass values in this order.
        base._NestingLevel = elementId;
        base.CurrentVersion = nestingLevel;
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        string text = StringResolver.ResolveString(194204776);
        // Each child's text is followed by the separator, including the last one, before the
        // closing text is added.
        foreach (SegmentBase child in Children)
        {
            text = text + child.ToString() + StringResolver.ResolveString(194123179);
        }
        text += StringResolver.ResolveString(194204693);
        return text;
    }

    /// <inheritdoc/>
    public override void ApplyFormat(Point2D point)
    {
        // Composite operations pass the same arguments to every child in list order. With an empty
        // list they do nothing, and with a null list they throw.
        foreach (SegmentBase child in Children)
        {
            child.ApplyFormat(point);
        }
    }

    /// <inheritdoc/>
    public override void ScaleBy(double length)
    {
        foreach (SegmentBase child in Children)
        {
            child.ScaleBy(length);
        }
    }

    /// <inheritdoc/>
    public override void ScaleWithFormat(double length, Point2D point)
    {
        foreach (SegmentBase child in Children)
        {
            child.ScaleWithFormat(length, point);
        }
    }

    /// <inheritdoc/>
    public override void Process(BoundingBox2 box)
    {
        foreach (SegmentBase child in Children)
        {
            child.Process(box);
        }
    }

    /// <inheritdoc/>
    public override void PushConnectorIndices(ref List<Point2D> paths, ref List<int> idxs, BoundingBox2 box)
    {
        foreach (SegmentBase child in Children)
        {
            // paths and idxs are shared by reference, so each child appends after the entries its
            // earlier siblings added.
            child.PushConnectorIndices(ref paths, ref idxs, box);
        }
    }

    /// <summary>
    /// Creates an empty <see cref="CompositeNode"/>.
    /// </summary>
    public static CompositeNode Create(string[] lines)
    {
        // The lines argument is ignored. The result is always an empty node with id 0 and version
        // -1.
        return new CompositeNode(new List<SegmentBase>(), 0, -1);
    }

    /// <inheritdoc/>
    public override XElement ToXml(bool all, int indent = 5)
    {
        XElement xElement = new XElement(StringResolver.ResolveString(194194423));
        if (all)
        {
            // CurrentVersion is written only when all is true, so a reader cannot count on this
            // attribute being present.
            xElement.SetAttributeValue(StringResolver.ResolveString(194194736), CurrentVersion.ToString());
        }
        foreach (SegmentBase child in Children)
        {
            xElement.Add(child.ToXml(all, indent));
        }
        return xElement;
    }

    /// <inheritdoc/>
    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsLeaf()
    {
        // A composite is never a leaf, even when it has no children.
        return false;
    }

    /// <summary>
    /// Reads a <see cref="CompositeNode"/> from XML.
    /// </summary>
    internal static CompositeNode FromXml(XElement element, int indent)
    {
        List<SegmentBase> list = new List<SegmentBase>();
        // Elements() walks only direct children, so a grandchild element is read only inside
        // its parent's result. Elements that
        // Deserialize turns into null are dropped.
        IEnumerable<XElement> enumerable = element.Elements().ToList();
        foreach (XElement item in enumerable)
        {
            SegmentBase node = SegmentBase.Deserialize(item, indent);
            if (node != null)
            {
                list.Add(node);
            }
        }
        // The element id is always 0 here, and indent becomes CurrentVersion, so a node read back
        // from XML keeps no id of its own.
        return new CompositeNode(list, 0, indent);
    }
}
