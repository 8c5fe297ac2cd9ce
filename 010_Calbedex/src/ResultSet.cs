using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// Represents a set of <see cref="Polygon"/>s that can be either separate areas or a contiguous linear path.
/// </summary>
internal sealed class ResultSet
{
    /// <summary>
    /// The polygons held by this set.
    /// </summary>
    private List<Polygon> MarkupPositionsList = [];

    /// <summary>
    /// Initializes a new instance of the <see cref="ResultSet"/> class with a list of positions.
    /// </summary>
    /// <param name="positions">List of positions forming a single polygon.</param>
    public ResultSet(List<Point2D> positions)
    {
        // The list is wrapped in a polygon without copying here, so the caller's list and the new
        // polygon may share data.
        Add(positions);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ResultSet"/> class with a list of position arrays.
    /// </summary>
    public ResultSet(List<Point2D[]> positions)
    {
        foreach (var pos in positions)
        {
            // Each array becomes its own polygon, so the input's order is kept as the order of the
            // set.
            Add(pos.ToList());
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ResultSet"/> class with a list of <see cref="Polygon"/>s.
    /// </summary>
    /// <param name="linearPositions">List of <see cref="Polygon"/> objects.</param>
    public ResultSet(List<Polygon> linearPositions)
    {
        foreach (var pos in linearPositions)
        {
            Add(pos);
        }
    }

    /// <summary>
    /// Initializes an empty instance of the <see cref="ResultSet"/> class.
    /// </summary>
    public ResultSet()
    {
    }

    /// <summary>
    /// Gets the list of polygons as-is; can be empty.
    /// </summary>
    /// <returns>The current list of polygons.</returns>
    public List<Polygon> GetItems() => MarkupPositionsList;

    /// <summary>
    /// Gets the first <see cref="Polygon"/> in the set, or null if the set is empty.
    /// </summary>
    public Polygon GetFirst()
    {
        // The field is never reassigned, so the null check only guards the count test; an empty
        // set yields null.
        if (MarkupPositionsList?.Count > 0)
        {
            return MarkupPositionsList[0];
        }

        return null;
    }

    /// <summary>
    /// Gets the <see cref="Polygon"/>s other than the first in the <see cref="ResultSet"/>; otherwise, an empty list.
    /// </summary>
    public List<Polygon> GetRest()
    {
        if (MarkupPositionsList?.Count > 1)
        {
            // Skip copies into a new list, so changes to the result do not alter this set.
            return MarkupPositionsList.Skip(1).ToList();
        }
        else
        {
            return [];
        }
    }

    /// <summary>
    /// Gets the bounding box enclosing all polygons of the <see cref="ResultSet"/>.
    /// </summary>
    public BoundingBox2 BuildSummary()
    {
        // Starting from the first polygon's box means an empty set throws instead of returning an
        // empty box.
        var averagePosition = MarkupPositionsList[0].GetBounds();
        foreach (var pos in MarkupPositionsList)
        {
            // The first polygon is merged a second time, which changes nothing because merging a
            // box with itself leaves it unchanged.
            averagePosition.Include(pos.GetBounds());
        }

        return averagePosition;
    }

    /// <summary>
    /// Checks whether the given point lies inside this set.
    /// </summary>
    /// <param name="position">Point to check.</param>
    /// <returns>True if the point lies within the bounds and inside an odd number of polygons, false if not.</returns>
    public bool IsMatch(Point2D position)
    {
        // The cheap bounding-box test rejects far points before any per-polygon test runs.
        if (!BuildSummary().Contains(position))
        {
            return false;
        }

        // Toggling on each hit makes nested polygons act as holes: inside two polygons counts as
        // outside, inside three counts as inside.
        var isRelated = false;

        foreach (var linearPosition in MarkupPositionsList)
        {
            if (linearPosition.ContainsPoint(position))
            {
                isRelated = !isRelated;
            }
        }

        return isRelated;
    }

    /// <summary>
    /// Gets the average of the centroids of the <see cref="ResultSet"/>' <see cref="Polygon"/>s.
    /// </summary>
    public Point2D Average() => MarkupPositionsList.Select(mp => mp.GetCentroid()).Aggregate((a, b) => a + b) / MarkupPositionsList.Count;

    /// <summary>
    /// Adds the positions to the <see cref="ResultSet"/> as a new polygon.
    /// </summary>
    public void Add(List<Point2D> positions)
    {
        // Each call appends a new polygon, so adding the same points twice gives two polygons that
        // cancel each other in IsMatch.
        MarkupPositionsList.Add(new Polygon(positions));
    }

    /// <summary>
    /// Adds an existing <see cref="Polygon"/> to the <see cref="ResultSet"/>.
    /// </summary>
    public void Add(Polygon positions)
    {
        MarkupPositionsList.Add(positions);
    }

    /// <summary>
    /// Exports the <see cref="ResultSet"/> to XML.
    /// </summary>
    /// <param name="type">1 for a linear layout, 2 for a rectangular layout.</param>
    /// <returns>An XML <see cref="XElement"/> containing the result, or null for any other type.</returns>
    public XElement ToXml(int type)
    {
        // Only 1 and 2 are handled; callers must handle the null returned for any other value.
        switch (type)
        {
            case 1:
                return ConvertToLinearPosition();
            case 2:
                return ConvertToRectangularPosition();
            default:
                return null;
        }
    }

    /// <summary>
    /// Constructs a new <see cref="ResultSet"/> from an XML element.
    /// </summary>
    /// <param name="positionsXml"><see cref="XElement"/> with an XML encoding of polygons.</param>
    /// <returns>A new <see cref="ResultSet"/> with the polygons from the XML element.</returns>
    public static ResultSet FromXml(XElement positionsXml)
    {
        // A linear layout has a start element; otherwise the polygons are listed directly.
        if (positionsXml.Element(StringResolver.ResolveString(194207328)) is not null)
        {
            // The linear reader expects both the start element and its sibling element to be
            // present, otherwise it fails on a null element.
            return GetLinearMarkupPositions(positionsXml);
        }
        else
        {
            return GetRectangularMarkupPositions(positionsXml);
        }
    }

    /// <summary>
    /// Constructs a <see cref="ResultSet"/> from an XML element with a linear layout.
    /// </summary>
    /// <param name="xml">XML element with polygons.</param>
    /// <returns><see cref="ResultSet"/> of <see cref="Polygon"/>s.</returns>
    private static ResultSet GetLinearMarkupPositions(XElement xml)
    {
        var wallXmlSections = new ResultSet();

        var wallKdfXml = xml.Element(StringResolver.ResolveString(194207328));
        // This is the element holding the rest of the polygons, written by ConvertToLinearPosition
        // after the start element.
        var rectKdfXmlList = xml.Element(StringResolver.ResolveString(194207233));

        // The start element holds at most one polygon; a missing polygon is skipped, so the set
        // can begin with what was the second polygon.
        var wallXml = wallKdfXml.Element(StringResolver.ResolveString(194193732));

        if (wallXml is not null)
        {
            wallXmlSections.Add(Polygon.ParseXml(wallXml));
        }

        foreach (var extraSectionXml in rectKdfXmlList.Elements(StringResolver.ResolveString(194193732)))
        {
            wallXmlSections.Add(Polygon.ParseXml(extraSectionXml));
        }

        return wallXmlSections;
    }

    /// <summary>
    /// Constructs a <see cref="ResultSet"/> from an XML element with a rectangular layout.
    /// </summary>
    /// <param name="xml">XML element with polygons.</param>
    /// <returns><see cref="ResultSet"/> of <see cref="Polygon"/>s.</returns>
    private static ResultSet GetRectangularMarkupPositions(XElement xml)
    {
        var markupPositions = new ResultSet();
        // Only direct children with the polygon name are read, in document order, so polygon order
        // survives a round trip.
        foreach (var positionsXml in xml.Elements(StringResolver.ResolveString(194193732)))
        {
            markupPositions.Add(Polygon.ParseXml(positionsXml));
        }

        return markupPositions;
    }

    /// <summary>
    /// Converts the <see cref="ResultSet"/> to a linear layout in XML format.
    /// </summary>
    /// <returns><see cref="XElement"/> with a start element holding the first polygon and an element holding the rest.</returns>
    private XElement ConvertToLinearPosition()
    {
        var container = new XElement(StringResolver.ResolveString(194207252));
        var startXml = new XElement(StringResolver.ResolveString(194207328));
        // An empty set throws here; the linear layout needs at least one polygon to place in the
        // start element.
        startXml.Add(MarkupPositionsList[0].ToXml());
        var endXml = new XElement(StringResolver.ResolveString(194207233));

        foreach (var otherPosition in MarkupPositionsList.Skip(1))
        {
            var endPointXml = otherPosition.ToXml();
            endXml.Add(endPointXml);
        }

        // Start is added before the rest so that reading back keeps the first polygon first.
        container.Add(startXml);
        container.Add(endXml);
        return container;
    }

    /// <summary>
    /// Converts the <see cref="ResultSet"/> to a rectangular layout in XML format.
    /// </summary>
    /// <returns><see cref="XElement"/> listing every polygon.</returns>
    private XElement ConvertToRectangularPosition()
    {
        var positionsXml = new XElement(StringResolver.ResolveString(194207285));
        foreach (var position in MarkupPositionsList)
        {
            var linearPositionXml = position.ToXml();
            positionsXml.Add(linearPositionXml);
        }

        return positionsXml;
    }
}
