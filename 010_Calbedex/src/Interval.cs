/*
 * Projects one mesh edge onto the line through another edge, giving its endpoints as parameters
 * along that edge (0 at its first vertex, 1 at its second), with Start <= End. Equality and
 * hashing use only the edge key, so a HashSet keeps one interval per edge. CoversUnitRange merges
 * such intervals in Start order to decide whether they cover 0 to 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class Interval
{
    public double Start;

    public double End;

    public MeshGraph.Edge Key;

    /// <summary>
    /// Each parameter is t = (P - A)·(B - A) / |B - A|², e.g. with A=(0,0), B=(2,0) and P=(1,5): 2
    /// / 4 = 0.5.
    /// </summary>
    public Interval(MeshGraph.Edge element, MeshGraph.Edge otherElement, TriangleMesh2 lineXyz)
    {
        Key = element;
        Vector33 val = lineXyz.GetVertex(otherElement.First());
        Vector33 val2 = lineXyz.GetVertex(otherElement.Second()) - val;
        Start = (lineXyz.GetVertex(element.First()) - val).Dot(val2) / val2.LengthSquared();
        End = (lineXyz.GetVertex(element.Second()) - val).Dot(val2) / val2.LengthSquared();
        // Edge direction is arbitrary, so the parameters are swapped to keep Start <= End.
        if (End <= Start)
        {
            double num = Start;
            Start = End;
            End = num;
        }
    }

    public override bool Equals(object obj)
    {
        Interval other = obj as Interval;
        if (other == null)
        {
            return false;
        }
        return other.Key.Equals(Key);
    }

    public override int GetHashCode()
    {
        return Key.GetHashCode();
    }

    /// <summary>
    /// An empty set throws from First(); merging writes extended End values back into the stored
    /// intervals.
    /// </summary>
    public static bool CoversUnitRange(HashSet<Interval> overlaps)
    {
        List<Interval> list = overlaps.OrderBy((Interval to) => to.Start).ToList();
        Interval interval = list.First();
        if (0.0 < interval.Start)
        {
            return false;
        }

        foreach (Interval item in list.Skip(1))
        {
            if (interval.End < item.Start)
            {
                if (1.0 <= interval.End)
                {
                    return true;
                }

                if (0.0 < item.Start)
                {
                    return false;
                }

                interval = item;
            }
            else
            {
                interval.End = Math.Max(interval.End, item.End);
            }
        }

        return 1.0 <= interval.End;
    }
}
