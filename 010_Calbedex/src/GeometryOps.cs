using System.Linq;
using Clipper2Lib;

/// <summary>
/// The static polygon operations the 010 polygon classes call (TokenList/ItemList are double paths,
/// SeparatedList/PartList integer-grid paths, Segment/TreeNode2 the result-tree nodes); the work is
/// done by the Clipper2 package, whose operations these are.
/// </summary>
internal static class GeometryOps
{
    /// <summary>
    /// Each conversion builds a new list point by point, so the Clipper paths and the callers'
    /// lists hold separate storage.
    /// </summary>
    private static PathD ToPath(TokenList path) => new PathD(path.Select(p => new PointD(p.X, p.Y)));

    private static Path64 ToPath(SeparatedList path) => new Path64(path.Select(p => new Point64(p.X, p.Y)));

    private static PathsD ToPaths(ItemList paths) => new PathsD(paths.Select(ToPath));

    private static Paths64 ToPaths(PartList paths) => new Paths64(paths.Select(ToPath));

    private static TokenList ToTokens(PathD path)
    {
        TokenList result = new TokenList(path.Count);
        result.AddRange(path.Select(p => new Vector2(p.x, p.y)));
        return result;
    }

    private static SeparatedList ToList(Path64 path)
    {
        SeparatedList result = new SeparatedList(path.Count);
        result.AddRange(path.Select(p => new ArchiveHeader(p.X, p.Y)));
        return result;
    }

    private static ItemList ToItems(PathsD paths)
    {
        ItemList result = new ItemList(paths.Count);
        result.AddRange(paths.Select(ToTokens));
        return result;
    }

    private static PartList ToParts(Paths64 paths)
    {
        PartList result = new PartList(paths.Count);
        result.AddRange(paths.Select(ToList));
        return result;
    }

    /// <summary>Positive orientation (counter-clockwise): an outer loop, not a hole.</summary>
    public static bool IsPositive(TokenList path) => Clipper.IsPositive(ToPath(path));

    /// <summary>
    /// An empty or zero-area path also counts as positive, since Clipper.IsPositive tests area
    /// &gt;= 0.
    /// </summary>
    public static bool IsPositive(SeparatedList path) => Clipper.IsPositive(ToPath(path));

    public static SeparatedList ReversePath(SeparatedList path) => ToList(Clipper.ReversePath(ToPath(path)));

    public static double Area(TokenList path) => Clipper.Area(ToPath(path));

    public static double Area(ItemList paths) => Clipper.Area(ToPaths(paths));

    /// <summary>
    /// Measure is the signed area of an integer path. It is negative for clockwise paths, as Area
    /// is for double paths.
    /// </summary>
    public static double Measure(SeparatedList path) => Clipper.Area(ToPath(path));

    public static TokenList MakePath(double[] coordinates) => ToTokens(Clipper.MakePath(coordinates));

    public static TokenList ScalePathD(SeparatedList path, double scale) => ToTokens(Clipper.ScalePathD(ToPath(path), scale));

    /// <summary>
    /// Coordinates are multiplied by scale and rounded to integers. For example, 1.26 at scale 10
    /// becomes 13.
    /// </summary>
    public static SeparatedList ScalePath64(TokenList path, double scale) => ToList(Clipper.ScalePath64(ToPath(path), scale));

    public static ItemList ScalePathsD(PartList paths, double scale) => ToItems(Clipper.ScalePathsD(ToPaths(paths), scale));

    /// <summary>
    /// ClipMode values are cast straight to FillRule, so their numbering must match Clipper's.
    /// </summary>
    public static PartList Union(PartList paths, ClipMode fillRule) => ToParts(Clipper.Union(ToPaths(paths), (FillRule)fillRule));

    /// <summary>
    /// precision is the number of decimal places Clipper keeps when it turns the double paths into
    /// integers internally.
    /// </summary>
    public static ItemList Intersect(ItemList subject, ItemList clip, ClipMode fillRule, int precision) =>
        ToItems(Clipper.Intersect(ToPaths(subject), ToPaths(clip), (FillRule)fillRule, precision));

    public static PointInPolygonResult PointInPolygon(Vector2 point, TokenList path, int precision) =>
        Clipper.PointInPolygon(new PointD(point.X, point.Y), ToPath(path), precision);
}
