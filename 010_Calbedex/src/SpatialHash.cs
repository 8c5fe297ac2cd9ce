using System;
using System.Collections.Generic;

/// <summary>
/// Grid of cubic cells over a region (extent around center) holding items by position, so that
/// CsgMesh finds the vertices near a point without scanning them all.
/// </summary>
internal sealed class SpatialHash<T>
{
    private readonly Vector33 center;
    private readonly float cellSize;
    private readonly Dictionary<(long, long, long), List<T>> cells = new Dictionary<(long, long, long), List<T>>();
    private readonly Dictionary<T, (long, long, long)> cellOf = new Dictionary<T, (long, long, long)>();

    public SpatialHash(float extent, Vector33 center, float cellSize)
    {
        this.center = center;
        this.cellSize = cellSize;
    }

    private long Cell(double value, double origin) => (long)Math.Floor((value - origin) / cellSize);

    private (long, long, long) KeyOf(Vector33 position) => (Cell(position.X, center.X), Cell(position.Y, center.Y), Cell(position.Z, center.Z));

    public void Add(T item, Vector33 position)
    {
        Remove(item);
        (long, long, long) key = KeyOf(position);
        if (!cells.TryGetValue(key, out List<T> list))
            cells[key] = list = new List<T>();
        list.Add(item);
        cellOf[item] = key;
    }

    public bool Remove(T item)
    {
        if (!cellOf.TryGetValue(item, out (long, long, long) key))
            return false;
        cellOf.Remove(item);
        return cells[key].Remove(item);
    }

    /// <summary>
    /// The items in every cell that the cube of half-side tolerance around position touches.
    /// </summary>
    public ICollection<T> FindNear(Vector33 position, float tolerance)
    {
        List<T> found = new List<T>();
        CollectNear(position, tolerance, found);
        return found;
    }

    public void CollectNear(Vector33 position, float tolerance, List<T> found)
    {
        found.Clear();
        for (long x = Cell(position.X - tolerance, center.X); x <= Cell(position.X + tolerance, center.X); x++)
            for (long y = Cell(position.Y - tolerance, center.Y); y <= Cell(position.Y + tolerance, center.Y); y++)
                for (long z = Cell(position.Z - tolerance, center.Z); z <= Cell(position.Z + tolerance, center.Z); z++)
                    if (cells.TryGetValue((x, y, z), out List<T> list))
                        found.AddRange(list);
    }
}
