/*
 * Forwards progress and completion events from a replaceable connection host through a single
 * shared service, and gives text helpers and a spatial partitioner. The service starts with a
 * no-op host and re-subscribes its two forwarding handlers whenever a new session is attached, so
 * subscribers keep the same handlers across session changes. The partitioner needs SetSites first,
 * which sets the bounds, planes and site lists. BuildParallel then builds a tree of cells, and
 * Flatten turns it into a breadth-first array that callers read through OffsetNodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

internal sealed class DocumentService : IProgressSource
{
    /// <summary>
    /// The one shared instance; GetInstance and AttachSession both go through it.
    /// </summary>
    private static readonly DocumentService instance = new DocumentService();

    private EventHandler<ProgramInfo> progressChanged;

    private EventHandler<bool> completed;

    /// <summary>
    /// Starts as the no-op session, so Connect, Disconnect and the handler calls work before any
    /// session is attached.
    /// </summary>
    private IConnectionHost host = new NullDocumentSession();

    private DocumentService()
    {
    }

    public static IProgressSource GetInstance()
    {
        return instance;
    }

    public static void AttachSession(IConnectionHost session)
    {
        instance.SetSession(session);
    }

    /// <summary>
    /// If validation rejects the session, nothing changes and the old host stays subscribed.
    /// </summary>
    private void SetSession(IConnectionHost session)
    {
        if (!Validator.CheckNotNull(session, StringTable.Get(319355111)))
        {
            return;
        }
        // Unsubscribe from the old host before swapping, or its events would still reach this
        // service's subscribers after a new session is attached.
        host.RemoveStatusChangedHandler(OnProgressChanged);
        host.RemoveBusyChangedHandler(OnCompleted);
        host = session;
        host.AddStatusChangedHandler(OnProgressChanged);
        host.AddBusyChangedHandler(OnCompleted);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddProgressHandler(EventHandler<ProgramInfo> handler)
    {
        // Lock-free add: read the delegate, combine, and publish only if the field still holds
        // what was read. If another thread changed it in between, CompareExchange returns the
        // newer value and the loop retries with it.
        EventHandler<ProgramInfo> eventHandler = progressChanged;
        EventHandler<ProgramInfo> eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            EventHandler<ProgramInfo> value = (EventHandler<ProgramInfo>)Delegate.Combine(eventHandler2, handler);
            eventHandler = System.Threading.Interlocked.CompareExchange(ref progressChanged, value, eventHandler2);
        }
        while ((object)eventHandler != eventHandler2);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveProgressHandler(EventHandler<ProgramInfo> handler)
    {
        // The same compare-and-retry loop as the add, using Delegate.Remove so concurrent
        // unsubscribes are not lost.
        EventHandler<ProgramInfo> eventHandler = progressChanged;
        EventHandler<ProgramInfo> eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            EventHandler<ProgramInfo> value = (EventHandler<ProgramInfo>)Delegate.Remove(eventHandler2, handler);
            eventHandler = System.Threading.Interlocked.CompareExchange(ref progressChanged, value, eventHandler2);
        }
        while ((object)eventHandler != eventHandler2);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddCompletedHandler(EventHandler<bool> handler)
    {
        EventHandler<bool> eventHandler = completed;
        EventHandler<bool> eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            EventHandler<bool> value = (EventHandler<bool>)Delegate.Combine(eventHandler2, handler);
            eventHandler = System.Threading.Interlocked.CompareExchange(ref completed, value, eventHandler2);
        }
        while ((object)eventHandler != eventHandler2);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveCompletedHandler(EventHandler<bool> handler)
    {
        EventHandler<bool> eventHandler = completed;
        EventHandler<bool> eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            EventHandler<bool> value = (EventHandler<bool>)Delegate.Remove(eventHandler2, handler);
            eventHandler = System.Threading.Interlocked.CompareExchange(ref completed, value, eventHandler2);
        }
        while ((object)eventHandler != eventHandler2);
    }

    /// <summary>
    /// Re-raises the host's status event with the host as sender; nothing happens if no one is
    /// subscribed.
    /// </summary>
    private void OnProgressChanged(object sender, ProgramInfo info)
    {
        this.progressChanged?.Invoke(sender, info);
    }

    private void OnCompleted(object sender, bool result)
    {
        this.completed?.Invoke(sender, result);
    }

    /// <summary>
    /// The program is read once, before Connect. The title and the label formatter built on each
    /// call both embed that same value, and NormalizePath is passed as the path callback.
    /// </summary>
    public ProgramInfo GetProgress(IntPtr handle)
    {
        string key = StringTable.Get(319355174);
        var program = ProgramProvider.GetCurrentProgram();
        return host.Connect(key, NormalizePath, handle, string.Format(StringTable.Get(319355150), program), (string value) => string.Format(StringTable.Get(319355129), program, value));
    }

    public void Cancel()
    {
        host.Disconnect();
    }

    public bool IsRunning()
    {
        // Running means the host currently returns credentials; the no-op session always returns
        // null, so this is false until a real session is attached.
        return host.GetCredentials() != null;
    }

    internal static string NormalizePath(string path)
    {
        // Resolves the path first, then passes it through PathNormalizer and returns that result.
        return new PathNormalizer(PathTools.Resolve(path)).GetPath();
    }
}

internal sealed class NullDocumentSession : IConnectionHost
{
    [System.Runtime.CompilerServices.SpecialName]
    public void AddStatusChangedHandler(EventHandler<ProgramInfo> handler)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveStatusChangedHandler(EventHandler<ProgramInfo> handler)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddBusyChangedHandler(EventHandler<bool> handler)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveBusyChangedHandler(EventHandler<bool> handler)
    {
    }

    public ProgramInfo Connect(string key, Func<string, string> normalizePath, IntPtr handle, string title, Func<string, string> formatLabel)
    {
        // Logs the call with no extra data so use without a session shows up in diagnostics.
        Diagnostics2.Log(StringTable.Get(319354905), null);
        return null;
    }

    public void Disconnect()
    {
        Diagnostics2.Log(StringTable.Get(319354953), null);
    }

    public NetworkCredential GetCredentials()
    {
        return null;
    }
}

internal sealed class SelectionFilters : FilterBase<SelectionItem>
{
}

internal static class StringExtensions
{
    /// <summary>
    /// CleanText and SimplifyText both delegate to the same TextCleaner.Clean call.
    /// </summary>
    public static string CleanText(this string text)
    {
        return TextCleaner.Clean(text);
    }

    public static string SimplifyText(this string text)
    {
        return TextCleaner.Clean(text);
    }

    /// <summary>
    /// Uppercases the first letter found after the start or after whitespace. A non-letter does not
    /// reset the search, so "  3abc de" becomes "  3Abc De", and letters after hyphens stay as they
    /// are.
    /// </summary>
    public static string ToTitleCase(this string value)
    {
        if (value == null)
        {
            return null;
        }
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        bool flag = true;
        string text = value;
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (flag && char.IsLetter(c))
            {
                stringBuilder.Append(char.ToUpper(c));
                flag = false;
            }
            else
            {
                stringBuilder.Append(c);
            }
            if (char.IsWhiteSpace(c))
            {
                flag = true;
            }
        }
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Trims the input, then turns both null and a result that is empty after trimming into null;
    /// for example, "  " returns null and " a " returns "a".
    /// </summary>
    public static string TrimToNull(this string value)
    {
        if (value != null)
        {
            value = value.Trim();
        }
        if (!string.IsNullOrEmpty(value))
        {
            return value;
        }
        return null;
    }

    /// <summary>
    /// Skips null items and items whose ToString is empty, so ("-", ["a", null, "", 2]) gives
    /// "a-2".
    /// </summary>
    public static string JoinNonEmpty(string separator, object[] values)
    {
        return string.Join(separator, System.Linq.Enumerable.Where(values, delegate (object value)
        {
            if (value != null)
            {
                string text = value.ToString();
                return !string.IsNullOrEmpty(text);
            }
            return false;
        }));
    }

    /// <summary>
    /// Uses int.TryParse with default settings; null, empty, non-numeric or out-of-range input all
    /// give null.
    /// </summary>
    public static int? ParseNullableInt(this string value)
    {
        if (int.TryParse(value, out var result))
        {
            return result;
        }
        return null;
    }

    /// <summary>
    /// Splitting on every character that is invalid in a file name and concatenating the pieces
    /// removes those characters; for example, "a/b" becomes "ab". Null gives an empty string.
    /// </summary>
    public static string SanitizeFileName(this string value)
    {
        if (value == null)
        {
            return string.Empty;
        }
        return string.Concat(value.Split(System.IO.Path.GetInvalidFileNameChars()));
    }
}

internal sealed class RegionPartitioner
{
    /// <summary>
    /// For each site index, the indices of the planes that intersect that site's bounds; filled by
    /// SetSites.
    /// </summary>
    private readonly Dictionary<int, List<int>> sitePlanes = new Dictionary<int, List<int>>();

    private List<Plane2D> planes = new List<Plane2D>();

    private List<Site> sites = new List<Site>();

    /// <summary>
    /// Site ids in site order, plus Capacity appended at the end; that last slot (Count - 1) is the
    /// fallback site index used when no site covers a cell.
    /// </summary>
    private List<uint> siteIds = new List<uint>();

    private Dictionary<Site, int> siteIndices = new Dictionary<Site, int>();

    private Dictionary<uint, int> siteIdIndices = new Dictionary<uint, int>();

    private List<int> planeCandidates = new List<int>();

    private List<int> siteCandidates = new List<int>();

    private BoundingBox2 bounds;

    private readonly int maxDepth;

    private readonly int childCount;

    /// <summary>
    /// Maps world points into coordinates relative to the current bounds and height range;
    /// recomputed whenever bounds change.
    /// </summary>
    public Matrix4 Transform;

    private PartitionNode root;

    /// <summary>
    /// Breadth-first copy of the tree produced by Flatten; a node's children sit at consecutive
    /// indices starting at FirstChildIndex.
    /// </summary>
    private List<NodeInfo> nodes;

    public uint Capacity;

    public double MinHeight;

    public double MaxHeight;

    /// <summary>
    /// Laid out as a square grid by GetSubCell: 64 gives 8 x 8 root cells.
    /// </summary>
    private int rootCellCount = 64;

    public RegionPartitioner(double minHeight, double maxHeight, uint capacity, int maxDepth, int childCount = 4)
    {
        bounds = new BoundingBox2();
        this.maxDepth = maxDepth;
        this.childCount = childCount;
        Capacity = capacity;
        MinHeight = minHeight;
        MaxHeight = maxHeight;
        // Bounds are still empty here, so SetSites recomputes the transform once real bounds
        // exist.
        Transform = CreateTransform();
        NodeInfo node = NodeInfo.CreateEmpty();
        // Until a build runs, the whole tree is a single leaf pointing at site index Capacity.
        node.SiteIndex = (int)capacity;
        root = new PartitionNode
        {
            Node = node,
            Children = null
        };
        nodes = new List<NodeInfo> { node };
    }

    public BoundingBox2 GetBounds()
    {
        return bounds;
    }

    /// <summary>
    /// The order matters: bounds are grown from every edge endpoint before CreateTransform, because
    /// CreateTransform reads bounds.
    /// </summary>
    public void SetSites(List<Site> newSites)
    {
        siteIds = newSites.Select((Site site) => site.Id).ToList();
        List<Edge> list = new List<Edge>();
        for (int i = 0; i < newSites.Count; i++)
        {
            list.AddRange(newSites[i].Edges);
            siteIndices[newSites[i]] = i;
            siteIdIndices[newSites[i].Id] = i;
        }
        // Appends the fallback id after the real ones, so index newSites.Count refers to no real
        // site.
        siteIds.Add(Capacity);
        bounds = new BoundingBox2();
        foreach (Edge item in list)
        {
            bounds.Include(item.Start);
            bounds.Include(item.End);
        }
        Transform = CreateTransform();
        // Builds the partition planes from all site edges at once, using Capacity and 0.01 as
        // settings.
        planes = Plane2D.FromEdges(list, Capacity, 0.01);
        planeCandidates = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Range(0, planes.Count));
        sites = newSites;
        siteCandidates = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Range(0, sites.Count));
        for (int j = 0; j < newSites.Count; j++)
        {
            sitePlanes[j] = new List<int>();
            for (int k = 0; k < planes.Count; k++)
            {
                if (planes[k].Intersects(newSites[j].Bounds))
                {
                    sitePlanes[j].Add(k);
                }
            }
        }
    }

    /// <summary>
    /// Recursive cell builder. Only planes that cross the cell are kept and passed down, so deeper
    /// cells test fewer planes. Sites are filtered by overlap only at depth 1, so each root cell's
    /// list is reused below it.
    /// </summary>
    private PartitionNode BuildNode(BoundingBox2 cell, List<int> planeIndices, List<int> siteIndexList, int depth)
    {
        List<int> list = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(planeIndices, (int index) => planes[index].Intersects(cell)));
        List<int> list2 = ((depth == 1) ? System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(siteIndexList, (int index) => sites[index].Overlaps(cell, out var _))) : siteIndexList);
        NodeInfo node = NodeInfo.CreateEmpty();
        // One crossing plane is enough to split the cell, so it becomes a plane leaf.
        if (list.Count == 1)
        {
            node.PlaneIndex = list[0];
            return new PartitionNode
            {
                Node = node,
                Children = null
            };
        }
        // No crossing plane means the whole cell lies on one side of every plane, so it is
        // resolved to a single site.
        if (list.Count == 0)
        {
            node.SiteIndex = FindDominantSite(cell, list2);
            return new PartitionNode
            {
                Node = node,
                Children = null
            };
        }
        // At the depth limit with several planes still crossing, one plane is chosen by
        // ChoosePlane instead of subdividing further.
        if (depth == maxDepth)
        {
            node = ChoosePlane(list, cell);
            return new PartitionNode
            {
                Node = node,
                Children = null
            };
        }
        PartitionNode result = new PartitionNode
        {
            Node = node,
            Children = new PartitionNode[childCount]
        };
        // Each child gets one cell of a square grid over this cell; with childCount 4, that is 2 x
        // 2.
        for (int i = 0; i < childCount; i++)
        {
            BoundingBox2 childCell = GetSubCell(cell, i, childCount);
            result.Children[i] = BuildNode(childCell, list, list2, depth + 1);
        }
        return result;
    }

    /// <summary>
    /// With no sites it returns early, leaving the previous root and nodes unchanged.
    /// </summary>
    public void BuildParallel()
    {
        if (sites.Count == 0)
        {
            return;
        }
        root = new PartitionNode
        {
            Node = NodeInfo.CreateEmpty(),
            Children = new PartitionNode[rootCellCount]
        };
        // Each iteration writes only its own slot of root.Children, and Flatten runs only after
        // Parallel.For has finished every cell.
        System.Threading.Tasks.Parallel.For(0, rootCellCount, BuildRootCell);
        Flatten();
    }

    private void Flatten()
    {
        nodes = new List<NodeInfo>();
        Queue<PartitionNode> queue = new Queue<PartitionNode>();
        queue.Enqueue(root);
        while (queue.Count > 0)
        {
            PartitionNode result = queue.Dequeue();
            NodeInfo node = result.Node;
            if (result.Children != null)
            {
                // Breadth-first numbering: the nodes already placed (nodes.Count), this node
                // itself (1) and the queued nodes ahead of these children (queue.Count) come
                // first. The root's 64 children therefore start at index 1.
                node.FirstChildIndex = nodes.Count + queue.Count + 1;
                PartitionNode[] children = result.Children;
                foreach (PartitionNode item in children)
                {
                    queue.Enqueue(item);
                }
            }
            else
            {
                node.FirstChildIndex = -1;
            }
            nodes.Add(node);
        }
    }

    /// <summary>
    /// Returns a shifted copy for merging into larger arrays; -1 markers stay -1, FirstChildIndex
    /// is not shifted and the stored nodes are unchanged.
    /// </summary>
    public NodeInfo[] OffsetNodes(int planeOffset, int siteOffset)
    {
        NodeInfo[] array = nodes.ToArray();
        for (int i = 0; i < array.Length; i++)
        {
            array[i].PlaneIndex += ((array[i].PlaneIndex == -1) ? 0 : planeOffset);
            array[i].SiteIndex += ((array[i].SiteIndex == -1) ? 0 : siteOffset);
        }
        return array;
    }

    /// <summary>
    /// Scores each plane by its clipped length divided by the cell's larger side, so a 5-long clip
    /// in a 10 x 4 cell scores 0.5. A plane whose clip reports both ends inside the cell scores 0,
    /// and planes are grouped by exact score.
    /// </summary>
    private NodeInfo ChoosePlane(List<int> candidates, BoundingBox2 cell)
    {
        NodeInfo node = NodeInfo.CreateEmpty();
        Dictionary<double, List<int>> dictionary = new Dictionary<double, List<int>>();
        foreach (int item in candidates)
        {
            int index = item;
            planes[index].Clip(cell, out Point2 start, out Point2 end, out bool startInside, out bool endInside);
            Point2 difference = end - start;
            double value = difference.Length() / Math.Max(cell.Size().X, cell.Size().Y);
            if (startInside && endInside)
            {
                value = 0.0;
            }
            if (dictionary.TryGetValue(value, out var _))
            {
                dictionary[value].Add(index);
            }
            else
            {
                dictionary[value] = new List<int> { index };
            }
        }
        double maxValue = dictionary.Keys.Max();
        // If every score is near zero, no plane clearly crosses the cell, so it becomes a site
        // leaf: the first site containing the cell center, or the fallback slot.
        if (maxValue < 0.001)
        {
            foreach (Site site in sites)
            {
                if (!site.Contains(cell.Center()))
                {
                    continue;
                }
                node.SiteIndex = siteIndices[site];
                return node;
            }
            node.SiteIndex = siteIds.Count - 1;
        }
        else if (dictionary[maxValue].Count > 1)
        {
            double best = -1.0;
            int bestIndex = -1;
            foreach (int item2 in dictionary[maxValue])
            {
                BoundingBox2 box = new BoundingBox2();
                planes[item2].Clip(cell, out Point2 first, out Point2 second, out bool firstInside, out bool secondInside);
                if (firstInside && secondInside)
                {
                    box.Include(first);
                    box.Include(second);
                }
                else if (firstInside || secondInside)
                {
                    // With one end inside and both ends strictly inside the cell's x range, the
                    // box spans the full width and the segment's y range, clamped to the cell; the
                    // next branch does the same with the axes swapped.
                    if (cell.Min.X < first.X && first.X < cell.Max.X && cell.Min.X < second.X && second.X < cell.Max.X)
                    {
                        box = new BoundingBox2(new Point2(cell.Min.X, Math.Max(cell.Min.Y, Math.Min(first.Y, second.Y))), new Point2(cell.Max.X, Math.Min(cell.Max.Y, Math.Max(first.Y, second.Y))));
                    }
                    else if (cell.Min.Y < first.Y && first.Y < cell.Max.Y && cell.Min.Y < second.Y && second.Y < cell.Max.Y)
                    {
                        box = new BoundingBox2(new Point2(Math.Max(cell.Min.X, Math.Min(first.X, second.X)), cell.Min.Y), new Point2(Math.Min(cell.Max.X, Math.Max(first.X, second.X)), cell.Max.Y));
                    }
                    else
                    {
                        box = cell;
                    }
                }
                else
                {
                    box = cell;
                }
                // The corners are passed in order around the box: min, (maxX, minY), max, (minX,
                // maxY).
                double ratio = SplitRatio(new Point2[4] { box.Min, new Point2(box.Max.X, box.Min.Y), box.Max, new Point2(box.Min.X, box.Max.Y) }, first, second);
                if (ratio >= best)
                {
                    best = ratio;
                    bestIndex = item2;
                }
            }
            node.PlaneIndex = bestIndex;
        }
        else
        {
            node.PlaneIndex = dictionary[maxValue][0];
        }
        return node;
    }

    /// <summary>
    /// Among sites whose bounds meet the cell and that contain the cell center, this picks the one
    /// with the largest overlap area. The strict &gt; keeps the first of equal areas and never
    /// picks a zero area, so the fallback slot is returned when nothing qualifies.
    /// </summary>
    private int FindDominantSite(BoundingBox2 cell, List<int> siteIndexList)
    {
        double num = 0.0;
        int num2 = siteIds.Count - 1;
        foreach (int item in siteIndexList)
        {
            if (sites[item].Bounds.Intersects(cell) && sites[item].Contains(cell.Center()))
            {
                BoundingBox2 overlap = BoundingBox2.Intersect(cell, sites[item].Bounds);
                if (overlap.Size().X * overlap.Size().Y > num)
                {
                    num = overlap.Size().X * overlap.Size().Y;
                    num2 = item;
                }
            }
        }
        return num2;
    }

    /// <summary>
    /// Splits the cell into a grid of sqrt(count) by sqrt(count) cells, filled row by row; for
    /// count 64, index 13 is column 5, row 1.
    /// </summary>
    private BoundingBox2 GetSubCell(BoundingBox2 cell, int index, int count)
    {
        Point2 step = (cell.Max - cell.Min) * (1.0 / Math.Sqrt(count));
        int num = (int)Math.Sqrt(count);
        int column = index % num;
        int row = index / num;
        Point2 min = cell.Min + new Point2(step.X * column, step.Y * row);
        Point2 max = cell.Min + new Point2(step.X * (column + 1), step.Y * (row + 1));
        return new BoundingBox2(min, max);
    }

    /// <summary>
    /// Sorts the polygon's corners by which side of the line through start and end they fall on. A
    /// start or end lying on the edge leading to a corner is added to both sides. It returns the
    /// smaller side's value over the larger, so 1 means an even cut, and it returns 0 when both are
    /// near zero.
    /// </summary>
    private double SplitRatio(Point2[] corners, Point2 start, Point2 end)
    {
        Plane2D line = new Plane2D(start, end, 1u, 0u);
        List<Point2> list = new List<Point2>();
        List<Point2> list2 = new List<Point2>();
        if (line.Side(corners[0]) >= 0)
        {
            list.Add(corners[0]);
        }
        else
        {
            list2.Add(corners[0]);
        }
        for (int i = 1; i < corners.Length; i++)
        {
            if (IsOnSegment(corners[i - 1], corners[i], start))
            {
                list.Add(start);
                list2.Add(start);
                if (line.Side(corners[i]) >= 0)
                {
                    list.Add(corners[i]);
                }
                else
                {
                    list2.Add(corners[i]);
                }
            }
            else if (IsOnSegment(corners[i - 1], corners[i], end))
            {
                list.Add(end);
                list2.Add(end);
                if (line.Side(corners[i]) >= 0)
                {
                    list.Add(corners[i]);
                }
                else
                {
                    list2.Add(corners[i]);
                }
            }
            else if (line.Side(corners[i]) >= 0)
            {
                list.Add(corners[i]);
            }
            else
            {
                list2.Add(corners[i]);
            }
        }
        double num = PolygonArea(list);
        double num2 = PolygonArea(list2);
        if (num <= 1E-08 && num2 <= 1E-08)
        {
            return 0.0;
        }
        return Math.Min(num, num2) / Math.Max(num, num2);
    }

    /// <summary>
    /// Fans triangles from the mean of the points. For each edge it adds the Heron product
    /// s(s-a)(s-b)(s-c) of the triangle's side lengths. An empty list gives 0.
    /// </summary>
    private double PolygonArea(List<Point2> points)
    {
        double num = 0.0;
        Point2 center = Point2.Zero();
        foreach (Point2 item in points)
        {
            center += item;
        }
        center /= (double)points.Count;
        int i = 0;
        int index = points.Count - 1;
        int num2;
        for (; i < points.Count; i = num2)
        {
            Point2 side = points[index] - points[i];
            double num3 = side.Length();
            side = points[index] - center;
            double num4 = side.Length();
            side = center - points[i];
            double num5 = side.Length();
            double num6 = (num3 + num4 + num5) / 2.0;
            double num7 = num6 * (num6 - num3) * (num6 - num4) * (num6 - num5);
            num += num7;
            // Moves index to the current i before i advances, so the first edge joins the last
            // point to the first.
            index = (num2 = i + 1) - 1;
        }
        return num;
    }

    /// <summary>
    /// Triangle-inequality test: the point counts as on the segment when going through it is less
    /// than 0.0001 longer than the direct length.
    /// </summary>
    private bool IsOnSegment(Point2 start, Point2 end, Point2 point)
    {
        Point2 difference = point - start;
        double num = difference.Length();
        difference = end - point;
        double num2 = num + difference.Length();
        difference = end - start;
        return num2 - difference.Length() < 0.0001;
    }

    public Plane2D.PlaneSegment[] TransformPlanes(Matrix4 matrix)
    {
        Plane2D.PlaneSegment[] array = new Plane2D.PlaneSegment[planes.Count];
        for (int i = 0; i < planes.Count; i++)
        {
            Point2 start = planes[i].Start;
            Point2 end = planes[i].End;
            // Each 2D endpoint is rounded through float, lifted to (x, 0, y), transformed, and its
            // Planar part is kept; the front and back ids are copied unchanged.
            Point2 val = matrix.TransformPoint(new Vector3((double)(float)start.X, 0.0, (double)(float)start.Y)).Planar;
            Point2 val2 = matrix.TransformPoint(new Vector3((double)(float)end.X, 0.0, (double)(float)end.Y)).Planar;
            Plane2D plane = new Plane2D(val, val2, planes[i].FrontId, planes[i].BackId);
            array[i] = plane.ToSegment();
        }
        return array;
    }

    public uint[] GetSiteIds()
    {
        return siteIds.ToArray();
    }

    public Point2 GetCellCenter(int column, int row, int columns, int rows)
    {
        // Center of grid cell (column, row) over the bounds; with x bounds 0 to 100 and 4 columns,
        // column 1 gives x = 37.5.
        double x = bounds.Min.X + bounds.Size().X * (((float)column + 0.5f) / (float)columns);
        double y = bounds.Min.Y + bounds.Size().Y * (((float)row + 0.5f) / (float)rows);
        return new Point2(x, y);
    }

    public ColorConverter CreateViewTransform(float bottom, float top)
    {
        // Same construction as CreateTransform, but the height range comes from bottom and top
        // instead of MinHeight and MaxHeight.
        BoundingBox3D box = new BoundingBox3D(new Vector3(bounds.Min.X, bottom, bounds.Min.Y), new Vector3(bounds.Max.X, top, bounds.Max.Y));
        Vector3[] array = box.GetCorners();
        Vector3 axisX = array[4] - array[0];
        Vector3 axisY = array[2] - array[0];
        Vector3 axisZ = array[1] - array[0];
        Matrix4 matrix = Matrix4.Invert(new Matrix4(axisX.X, axisX.Y, axisX.Z, 0.0, axisY.X, axisY.Y, axisY.Z, 0.0, axisZ.X, axisZ.Y, axisZ.Z, 0.0, array[0].X, array[0].Y, array[0].Z, 1.0));
        return new ColorConverter(matrix);
    }

    public Matrix4 CreateTransform()
    {
        // Height is put on the Y axis and the 2D bounds on X and Z. The matrix rows are three edge
        // vectors from corner 0, with corner 0 as the translation row. Inverting it gives
        // coordinates measured along those edges from that corner.
        BoundingBox3D box = new BoundingBox3D(new Vector3(bounds.Min.X, MinHeight, bounds.Min.Y), new Vector3(bounds.Max.X, MaxHeight, bounds.Max.Y));
        Vector3[] array = box.GetCorners();
        Vector3 axisX = array[4] - array[0];
        Vector3 axisY = array[2] - array[0];
        Vector3 axisZ = array[1] - array[0];
        return Matrix4.Invert(new Matrix4(axisX.X, axisX.Y, axisX.Z, 0.0, axisY.X, axisY.Y, axisY.Z, 0.0, axisZ.X, axisZ.Y, axisZ.Z, 0.0, array[0].X, array[0].Y, array[0].Z, 1.0));
    }

    /// <summary>
    /// Builds one root grid cell at depth 1, so its site list is filtered to the sites overlapping
    /// that cell.
    /// </summary>
    private void BuildRootCell(int index)
    {
        BoundingBox2 cell = GetSubCell(bounds, index, rootCellCount);
        root.Children[index] = BuildNode(cell, planeCandidates, siteCandidates, 1);
    }

    /// <summary>
    /// Flat node record: -1 in any field means none. A plane leaf has PlaneIndex set, a site leaf
    /// has SiteIndex set, and an inner node has only FirstChildIndex set after Flatten.
    /// </summary>
    public struct NodeInfo
    {
        public int PlaneIndex;

        public int SiteIndex;

        public int FirstChildIndex;

        public static NodeInfo CreateEmpty()
        {
            NodeInfo result = default(NodeInfo);
            result.PlaneIndex = -1;
            result.SiteIndex = -1;
            result.FirstChildIndex = -1;
            return result;
        }
    }

    public struct PartitionNode
    {
        public NodeInfo Node;

        /// <summary>
        /// Null for leaves; otherwise one entry per grid cell, childCount or rootCellCount of them.
        /// </summary>
        public PartitionNode[] Children;
    }
}
