using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// ToXElementFull writes bounds, axes and markers as they stand, so the exported values depend on
/// whether ApplyScale ran first.
/// </summary>
internal class LabelMarker : LinkedFile
{
  public sealed class MarkerEntry
  {
    public double PositionX;

    public double PositionY;

    public string Value;

    public string Link;

    public string Caption;
  }

  private bool frozen;

  public bool Highlighted;

  /// <summary>
  /// Scale 1 is neutral: ApplyScale then changes only the frozen flag, and no displayScale is
  /// exported. With Scale 0 the double divisions give infinities instead of throwing.
  /// </summary>
  public int Scale = 1;

  public string Name;

  public bool Visible = true;

  public string Description;

  public string Category;

  private BoundingBox2 bounds;

  public Vector33 AxisU;

  public Vector33 AxisV;

  public Vector33 Origin;

  public double? Rotation;

  public string Prefix;

  public string Suffix;

  public string Group;

  public List<MarkerEntry> MarkerPoints = new List<MarkerEntry>();

  public string Comment;

  private Vector33 pivot;

  public override string GetElementName()
  {
    return "Texture2dView";
  }

  public LabelMarker(string name, string prefix, BoundingBox2 bounds, Vector33 origin, Vector33 axisU, Vector33 axisV, double? rotation)
    : base(name)
  {
    this.bounds = bounds;
    Origin = origin;
    AxisU = axisU;
    AxisV = axisV;
    Rotation = rotation;
    Prefix = prefix;
  }

  public LabelMarker(string name, string prefix, BoundingBox2 bounds, Vector33 origin, Vector33 axisU, Vector33 axisV, double? rotation, Vector33 pivot)
    : this(name, prefix, bounds, origin, axisU, axisV, rotation)
  {
    // The pivot is set only here, so the shorter constructor leaves it at its default.
    SetPivot(pivot);
  }

  public bool IsFrozen()
  {
    return frozen;
  }

  private void SetFrozen(bool value)
  {
    frozen = value;
  }

  public Vector33 GetPivot()
  {
    return pivot;
  }

  private void SetPivot(Vector33 value)
  {
    pivot = value;
  }

  public BoundingBox2 GetBounds()
  {
    return bounds;
  }

  /// <summary>
  /// Converts feet to metres and reorders the axes (X,Y,Z to Y,Z,X), then expresses the point in
  /// the plane's axes. Dividing by each axis's squared length gives a result in axis units, so
  /// scaled axes still map onto the plane. ProjectPoint skips the unit conversion.
  /// </summary>
  public Point2D ProjectToPlane(Vector33 point)
  {
    Vector33 a = UnitConversion.FeetToMetres(point);
    a = new Vector33(a.Y, a.Z, a.X);
    a -= Origin;
    // For example, AxisU (2,0,0) and a shifted point 4 along X give 8 / 4 = 2, that is, two axis
    // lengths.
    return new Point2D(AxisU.Dot(a) / AxisU.Dot(AxisU), AxisV.Dot(a) / AxisV.Dot(AxisV));
  }

  public Point2D ProjectCoords(double x, double y, double z)
  {
    return ProjectPoint(new Vector33(x, y, z));
  }

  public Point2D ProjectPoint(Vector33 point)
  {
    // This uses the same reordering as ProjectToPlane: (1,2,3) is read as (2,3,1) before the
    // origin is subtracted.
    point = new Vector33(point.Y, point.Z, point.X);
    point -= Origin;
    // A zero-length axis makes the divisor 0, so the result is NaN or infinite rather than an
    // exception.
    double item = AxisU.Dot(point) / AxisU.Dot(AxisU);
    double item2 = AxisV.Dot(point) / AxisV.Dot(AxisV);
    return new Point2D(item, item2);
  }

  /// <summary>
  /// Runs at most once: the frozen flag stops a second call from scaling again. The axes are
  /// multiplied and the bounds, pivot and markers divided, so Scale 2 doubles AxisU and halves a
  /// bound of 10 to 5.
  /// </summary>
  public void ApplyScale()
  {
    if (!IsFrozen())
    {
      AxisU *= Scale;
      AxisV *= Scale;
      SetPivot(new Vector33(GetPivot().X / Scale, GetPivot().Y / Scale, GetPivot().Z / Scale));
      bounds = new BoundingBox2(new Point2D(bounds.Min.X / Scale, bounds.Min.Y / Scale), new Point2D(bounds.Max.X / Scale, bounds.Max.Y / Scale));
      foreach (MarkerEntry item in MarkerPoints)
      {
        // An integer Scale widens to double here, so 3 / 2 gives 1.5 rather than 1.
        item.PositionX = item.PositionX / Scale;
        item.PositionY = item.PositionY / Scale;
      }
      SetFrozen(true);
    }
  }

  /// <summary>
  /// The offset is added only to the exported origin and rotation. The stored Origin is left
  /// unchanged, so repeated exports do not accumulate it.
  /// </summary>
  public override System.Xml.Linq.XElement ToXElementFull(Vector33 offset)
  {
    System.Xml.Linq.XElement xElement = base.ToXElementFull(offset);
    xElement.SetAttributeValue("sourceName", TextSanitizer.Sanitize(Name, "csvData.FileName"));
    xElement.SetAttributeValue("group", TextSanitizer.Sanitize(Description, "csvData.FileName"));
    xElement.SetAttributeValue("fullGroup", TextSanitizer.Sanitize(Category, "csvData.FileName"));
    // Only a non-default scale is written, so a reader must take a missing displayScale as 1.
    if (Scale != 1)
    {
      xElement.SetAttributeValue("displayScale", Scale);
    }
    xElement.SetAttributeValue("renderMode", TextSanitizer.Sanitize(Prefix, "csvData.FileName"));
    xElement.SetAttributeValue("preMapping", TextSanitizer.Sanitize(Suffix, "csvData.FileName"));
    xElement.SetAttributeValue("mapping", TextSanitizer.Sanitize(Group, "csvData.FileName"));
    // bool.ToString writes "True" or "False" with a capital letter, not the lowercase XML boolean
    // form.
    xElement.SetAttributeValue("premultipliedAlpha", Visible.ToString());
    // box holds the minimum corner and patch holds the maximum, each written as two numbers
    // separated by a space.
    xElement.SetAttributeValue("box", string.Format("{0} {1}", bounds.Min.X.ToString(StringResolver.ResolveString(194166579), System.Globalization.CultureInfo.InvariantCulture), bounds.Min.Y.ToString(StringResolver.ResolveString(194166579), System.Globalization.CultureInfo.InvariantCulture)));
    xElement.SetAttributeValue("patch", string.Format("{0} {1}", bounds.Max.X.ToString(StringResolver.ResolveString(194166579), System.Globalization.CultureInfo.InvariantCulture), bounds.Max.Y.ToString(StringResolver.ResolveString(194166579), System.Globalization.CultureInfo.InvariantCulture)));
    // The offset is added with swizzled components, matching the axis reordering used in the
    // projections.
    Vector33 origin = Origin + offset.Swizzled;
    xElement.SetAttributeValue("xPatch", string.Format("{0} {1} {2}", AxisU.X.ToString(StringResolver.ResolveString(194166579), System.Globalization.CultureInfo.InvariantCulture), AxisU.Y.ToString(StringResolver.ResolveString(194166579), System.Globalization.CultureInfo.InvariantCulture), AxisU.Z.ToString(StringResolver.ResolveString(194166579), System.Globalization.CultureInfo.InvariantCulture)));
    xElement.SetAttributeValue("yPatch", string.Format("{0} {1} {2}", AxisV.X.ToString(StringResolver.ResolveString(194166579), System.Globalization.CultureInfo.InvariantCulture), AxisV.Y.ToString(StringResolver.ResolveString(194166579), System.Globalization.CultureInfo.InvariantCulture), AxisV.Z.ToString(StringResolver.ResolveString(194166579), System.Globalization.CultureInfo.InvariantCulture)));
    xElement.SetAttributeValue("origin", string.Format("{0} {1} {2}", origin.X.ToString(StringResolver.ResolveString(194166579), System.Globalization.CultureInfo.InvariantCulture), origin.Y.ToString(StringResolver.ResolveString(194166579), System.Globalization.CultureInfo.InvariantCulture), origin.Z.ToString(StringResolver.ResolveString(194166579), System.Globalization.CultureInfo.InvariantCulture)));
    if (Rotation.HasValue)
    {
      // The offset's Y component is added to the rotation.
      xElement.SetAttributeValue("translate", (Rotation.Value + offset.Y).ToString(System.Globalization.CultureInfo.InvariantCulture));
    }
    xElement.SetAttributeValue("isDisplayImage", Highlighted.ToString());
    // A whitespace-only comment or caption is left out, while Link is written whenever it is
    // non-null, even when empty.
    if (!string.IsNullOrWhiteSpace(Comment))
    {
      xElement.SetAttributeValue("namedImage", Comment);
    }
    foreach (MarkerEntry item in MarkerPoints)
    {
      System.Xml.Linq.XElement xElement2 = new System.Xml.Linq.XElement("control");
      // SetAttributeValue converts doubles with XmlConvert, so marker coordinates are
      // culture-invariant like the explicitly formatted values above.
      xElement2.SetAttributeValue("x", item.PositionX);
      xElement2.SetAttributeValue("y", item.PositionY);
      xElement2.SetAttributeValue("renderMode", item.Value);
      if (!string.IsNullOrWhiteSpace(item.Caption))
      {
        xElement2.SetAttributeValue("actionTarget", item.Caption);
      }
      if (item.Link != null)
      {
        xElement2.SetAttributeValue("message", TextSanitizer.Sanitize(item.Link, "csvData.FileName"));
      }
      xElement.Add(xElement2);
    }
    return xElement;
  }
}
