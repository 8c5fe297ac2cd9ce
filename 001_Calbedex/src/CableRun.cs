/*
 * Represents a straight two-point segment as a scene element that can be moved, scaled, rotated,
 * written as tab-separated text or XML, and read back. Each transformation updates both endpoints
 * in place, so the instance reflects every call in order. Tessellate appends to point and id lists
 * that the caller passes by reference. FromXml restores into Id the value that ToXElement writes
 * as the Pos attribute.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

internal sealed class CableRun : SceneElement
{
    public Point2D Start;
    public Point2D End;

    public CableRun(Point2D start, Point2D end, int id, int pos, uint? jsonId = null)
    {
        Start = start;
        End = end;
        Id = id;
        Pos = pos;
        JsonId = jsonId;
    }

    public override string ToString()
    {
        // Tab-separated record tagged "Segment" holding only the start and end coordinates; Id and
        // Pos are not written.
        return "Segment\t" + Start.X + "\t" + Start.Y + "\t" + End.X + "\t" + End.Y;
    }

    public override void Translate(Point2D move)
    {
        Start += move;
        End += move;
    }

    public override void Scale(double scale)
    {
        Start *= scale;
        End *= scale;
    }

    public override void AddTo(PointSink file)
    {
        file.WriteLine(Start);
        file.WriteLine(End);
    }

    public override void Rotate(double angle, Point2D o)
    {
        Start = Start.RotateRadians(angle, o);
        End = End.RotateRadians(angle, o);
    }

    public override void Tessellate(ref List<Point2D> points, ref List<int> distinguisher, PointSink o)
    {
        // Each point gets a matching id entry, so points and distinguisher grow by two together
        // and stay index-aligned.
        points.Add(Start); points.Add(End);
        distinguisher.Add(Id); distinguisher.Add(Id);
    }

    public override bool IsClosed => false;

    /// <summary>
    /// Expects at least seven fields. Index 0 is skipped, indices 1 to 4 are the start and end X
    /// and Y parsed with invariant culture, 5 is the id and 6 the position; fewer fields throw
    /// IndexOutOfRangeException.
    /// </summary>
    public static CableRun FromStringArray(string[] stringData)
    {
        return new CableRun(
            new Point2D(
                double.Parse(stringData[1], NumberStyles.Any, CultureInfo.InvariantCulture),
                double.Parse(stringData[2], NumberStyles.Any, CultureInfo.InvariantCulture)
            ),
            new Point2D(
                double.Parse(stringData[3], NumberStyles.Any, CultureInfo.InvariantCulture),
                double.Parse(stringData[4], NumberStyles.Any, CultureInfo.InvariantCulture)
            ),
            int.Parse(stringData[5]),
            int.Parse(stringData[6]));
    }

    public override XElement ToXElement(bool incJson, int renderOrder = 5)
    {
        string format = GetStorage(renderOrder);
        return (new XElement("Segment",
            new XAttribute("from", Start.ToCorrectStringFormat(format)),
            new XAttribute("to", End.ToCorrectStringFormat(format)),
            new XAttribute("Pos", Id.ToString()),
            incJson ? new XAttribute("Id", Pos.ToString()) : null,
            JsonId.HasValue ? new XAttribute("RefertoCalbedex", JsonId.Value) : null));
    }

    internal static CableRun FromXml(XElement data, int pos)
    {
        // A missing or unparsable Pos attribute leaves the id at zero.
        int jid = default;

        if (data.Attribute("Pos") != null)
            int.TryParse(data.Attribute("Pos").Value, out jid);

        CableRun seg = new CableRun(Point2D.ToCoordinates(data.Attribute("from").Value), Point2D.ToCoordinates(data.Attribute("to").Value), jid, pos);

        if (data.Attribute("RefertoCalbedex") != null)
        {
            seg.JsonId = uint.Parse(data.Attribute("RefertoCalbedex").Value);
        }
        return seg;
    }
}
