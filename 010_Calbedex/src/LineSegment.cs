/*
 * Holds a two-point segment whose constructor stores group, index and optional tag in the
 * inherited cvo, cvp and cvq fields. Translation, scaling and interpolation change both endpoints
 * alike, and the segment round-trips through a field array or an XML element.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

internal sealed class LineSegment : SegmentBase
{
	public Point2D Start;
	public Point2D End;

	public LineSegment(Point2D start, Point2D end, int group, int index, uint? tag = default)
	{
		Start = start;
		End = end;
		cvo = group;
		cvp = index;
		cvq = tag;
	}

	public override string ToString()
	{
		// A leading resolved string comes before Start.X, and one shared separator string sits
		// between each of the four coordinates, which are formatted with the current culture.
		string[] parts = new string[8];
		parts[0] = StringResolver.ResolveString(194194107);
		parts[1] = Start.X.ToString();
		parts[2] = StringResolver.ResolveString(194124230);
		parts[3] = Start.Y.ToString();
		parts[4] = StringResolver.ResolveString(194124230);
		parts[5] = End.X.ToString();
		parts[6] = StringResolver.ResolveString(194124230);
		parts[7] = End.Y.ToString();
		string text = string.Concat(parts);

		return text;
	}

	public override void Translate(Point2D offset)
	{
		Start += offset;
		End += offset;
	}

	public override void Scale(double factor)
	{
		Start *= factor;
		End *= factor;
	}
	public override void Visit(BoundingBox2 box)
	{
		box.uio(Start);
		box.uio(End);
	}
	public override void Lerp(double amount, Point2D target)
	{
		Start = Start.vhz(amount, target);
		End = End.vhz(amount, target);
	}

	/// <summary>
	/// Appends both endpoints to points and the group twice, one entry per endpoint, so the two
	/// lists grow in step; box is not read.
	/// </summary>
	public override void __n573d0afadebeeb4e30a2a287(ref List<Point2D> points, ref List<int> groups, BoundingBox2 box)
	{
		points.Add(Start);
		points.Add(End);

		groups.Add(cvo);

		groups.Add(cvo);
	}

	[SpecialName]
	public override bool IsClosed()
	{
		return false;
	}

	/// <summary>
	/// fields[0] is not read; fields[1] to [4] are the start and end coordinates parsed with
	/// Culture.rao, fields[5] and [6] are group and index parsed with the current culture, and no
	/// tag is set.
	/// </summary>
	public static LineSegment ParseFields(string[] fields)
	{
		double startX = double.Parse(fields[1], Culture.rao);
		Point2D start = new Point2D(startX, double.Parse(fields[2], Culture.rao));
		LineSegment segment = new LineSegment(start, new Point2D(double.Parse(fields[3], Culture.rao), double.Parse(fields[4], Culture.rao)), int.Parse(fields[5]), int.Parse(fields[6]), default);
		return segment;
	}

	public override XElement __n6e47457b0b4b5a53a3adce63(bool includeIndex, int precision = 5)
	{
		string format = SegmentBase.cvx(precision);
		// XElement skips null content, so the index attribute is written only when includeIndex is
		// true and the tag only when it has a value.
		return new XElement(
			StringResolver.ResolveString(194194382), new object[]
			{
				new XAttribute(
					StringResolver.ResolveString(194194095), Start.vgz(format)),
				new XAttribute(StringResolver.ResolveString(194194083),
				End.vgz(format)),
				new XAttribute(StringResolver.ResolveString(194194005),
				cvo.ToString()),
				includeIndex ? new XAttribute(StringResolver.ResolveString(194194736),
				cvp.ToString()) : null,
				cvq != null ? new XAttribute(StringResolver.ResolveString(194193999),
				cvq.Value) : null
			});
	}
	internal static LineSegment FromXml(XElement element, int index)
	{
		// group stays 0 when its attribute is missing or unparseable; the index comes from the
		// caller, and a missing start or end attribute throws.
		int group = 0;
		if (element.Attribute(StringResolver.ResolveString(194194005)) != null)
		{
			int.TryParse(element.Attribute(StringResolver.ResolveString(194194005)).Value, out group);
		}
		LineSegment segment = new LineSegment(Point2D.vie(element.Attribute(StringResolver.ResolveString(194194095)).Value), Point2D.vie(element.Attribute(StringResolver.ResolveString(194194083)).Value), group, index, default);

		if (element.Attribute(StringResolver.ResolveString(194193999)) != null)
		{
			segment.cvq = new uint?(uint.Parse(element.Attribute(StringResolver.ResolveString(194193999)).Value));
		}

		return segment;
	}
}
