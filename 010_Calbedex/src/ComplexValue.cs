/*
 * Holds a single mutable point as a segment. The translate, scale and power overrides rewrite that
 * point in place, and Accept adds it to a bounding box. It can be written to an XElement, with an
 * optional version attribute, and FromXml rebuilds it from that attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

internal sealed class ComplexValue : SegmentBase
{
	/// <summary>
	/// Public and mutable, so callers can change the point directly as well as through the
	/// transform overrides.
	/// </summary>
	public Point2D Value;

	public ComplexValue(Point2D value)
	{
		Value = value;
	}

	public override string ToString()
	{
		return StringResolver.ResolveString(194204992) + Value.X.ToString() + StringResolver.ResolveString(194124230) + Value.Y.ToString();
	}

	public override void AddTo(Point2D offset)
	{
		Value += offset;
	}

	public override void ScaleBy(double factor)
	{
		Value *= factor;
	}

	public override void PowerOf(double exponent, Point2D origin)
	{
		Value = Value.vhz(exponent, origin);
	}

	public override void Accept(BoundingBox2 box)
	{
		box.uio(Value);
	}

	public override void __n573d0afadebeeb4e30a2a287(ref List<Point2D> points, ref List<int> indices, BoundingBox2 box)
	{
	}

	public override XElement __n6e47457b0b4b5a53a3adce63(bool includeVersion, int precision = 5)
	{
		var format = SegmentBase.cvx(precision);
		// When includeVersion is false the array holds a null, and LINQ to XML skips null content,
		// so no version attribute is written.
		return new XElement(StringResolver.ResolveString(194205040), new object[]
		{
			new XAttribute(StringResolver.ResolveString(194184596), Value.vgz(format)),
			includeVersion ? new XAttribute(StringResolver.ResolveString(194194736), CurrentVersion.ToString()) : null
		});
	}

	public override bool IsComposite()
	{
		return false;
	}

	internal static ComplexValue FromXml(XElement element)
	{
		// Reads the same attribute name that the serializer writes. If the attribute is missing,
		// Attribute returns null and reading Value throws.
		return new ComplexValue(Point2D.vie(element.Attribute(StringResolver.ResolveString(194184596)).Value));
	}
}
