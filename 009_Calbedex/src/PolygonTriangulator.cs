/*
 * Splits a polygon into triangles by ear clipping and returns them as triples of indices into the
 * caller's array. Triangulate reads the sign of Area to pick an orientation. When that sign is
 * negative, it reverses the points into the Points field. CreateRing then links the points into a
 * circular list whose nodes keep each original index. ClipEars walks that ring and cuts off a
 * corner whenever IsConvex accepts it and CheckContainmentException finds no other point of Points
 * inside it. Points is shared state that the containment search and the parameterless GetBounds
 * and Area read, so those depend on Triangulate having run first.
 */
using System;
using System.Collections.Generic;

internal sealed class PolygonTriangulator
{
    public Point2[] Points;
    private PolygonPoint Head;

    /// <summary>
    /// Starting extent for the min and max corners in GetBounds, 10^10.
    /// </summary>
    public static float MaxCoordinate = (float)Math.Pow(10, 10);

    // is the corner P_1 -> P0 -> Q_1 convex for the given orientation?
    bool IsConvex(Point2 P_1, Point2 P0, Point2 Q_1, bool reversal)
    {
        // A zero-length edge from P_1 gives no direction to judge, so it counts as not convex.
        if (Q_1 == P_1 || P0 == P_1)
            return false;

        Point2 P = P0 - P_1;

        Point2 Q = Q_1 - P_1;

        P.Normalize();
        Q.Normalize();

        double d = Point2.vhx(P, Q);
        // With reversal, values up to +0.00001 count as convex, so nearly collinear corners pass;
        // without it, d must fall below -0.00001, so they fail.
        if (reversal)
        {
            if (d < 0.00001)
                return true;
        }
        else
        {
            if (d < -0.00001)
                return true;
        }
        return false;
    }

    // is the point contained in the triangle defined by v1,v2,v3?
    bool Contains(Point2 v1, Point2 v2, Point2 v3, Point2 point, bool reversed)
    {
        // The point is outside as soon as one edge, tested from its start vertex, sees it on the
        // convex side; passing reversed widens that side so points on an edge count as outside.
        if (IsConvex(v2, v1, point, reversed))
            return false;

        if (IsConvex(v3, v2, point, reversed))
            return false;

        if (IsConvex(v1, v3, point, reversed))
            return false;

        return true;
    }

    // does the triangle defined by v1,v2,v3 contain another point of the polygon?
    bool CheckContainmentException(Point2 v1, Point2 v2, Point2 v3, bool reversed)
    {
        foreach (Point2 a in Points)
        {
            // Points equal to a triangle vertex, including duplicates of one, are skipped so they
            // never block the ear.
            if (a != v1)
                if (a != v2 && a != v3 && Contains(v1, v2, v3, a, reversed))
                    return true;
        }

        return false;
    }

    public void GetBounds(out float width, out float height)
    {
        GetBounds(Points, out width, out height);
    }

    public void GetBounds(Point2[] points, out float width, out float height)
    {
        try
        {
            // The min corner starts at +MaxCoordinate and the max at -MaxCoordinate; an empty
            // array leaves width and height both at -2*MaxCoordinate.
            Point2 vector2D = new Point2(MaxCoordinate, MaxCoordinate);
            Point2 vector2D2 = new Point2(-MaxCoordinate, -MaxCoordinate);
            for (int i = 0; i < points.Length; i++)
            {
                if (points[i].X < vector2D.X)
                {
                    vector2D.X = points[i].X;
                }
                if (points[i].Y < vector2D.Y)
                {
                    vector2D.Y = points[i].Y;
                }
                if (points[i].X > vector2D2.X)
                {
                    vector2D2.X = points[i].X;
                }
                if (points[i].Y > vector2D2.Y)
                {
                    vector2D2.Y = points[i].Y;
                }
            }
            width = (float)(vector2D2.X - vector2D.X);
            height = (float)(vector2D2.Y - vector2D.Y);
        }
        catch (Exception)
        {
            throw;
        }
    }

    public double Area()
    {
        return Math.Abs(Area(Points));
    }

    public double Area(Point2[] points)
    {
        double num = 0.0;
        // Fans out from points[0], so each following pair adds its Point2.vhx term, halved at the
        // end; fewer than three points give 0, and an empty array throws.
        Point2 vector2D = points[0];
        for (int i = 1; i < points.Length - 1; i++)
        {
            Point2 vector2D2 = points[i];
            Point2 vector2D3 = points[i + 1];
            num += Point2.vhx(vector2D3 - vector2D, vector2D2 - vector2D);
        }
        return num * 0.5;
    }

    public int[] Triangulate(Point2[] points, bool clockwiseReversal)
    {
        double num = Area(points);

        // A negative sum picks the reversed path; zero is handled like a positive sum.
        if (num < 0.0)
        {
            // Reverse copy, e.g. with 4 points Points[0] = points[3] and Points[3] = points[0];
            // CreateRing with reversed true maps node indices back to the original order.
            Points = new Point2[points.Length];
            for (int i = points.Length - 1; i >= 0; i--)
                Points[i] = points[points.Length - 1 - i];

            Head = CreateRing(Points, true);
        }
        else
        {
            Points = points;
            Head = CreateRing(points, false);
        }

        int[] array2 = ClipEars(Head);

        // Swapping the last two indices of each triple, (a,b,c) to (a,c,b), flips the winding of
        // every triangle made from the reversed order.
        if (num < 0.0 && clockwiseReversal)
        {
            int[] array3 = new int[array2.Length];

            for (int i = 0; i < array2.Length / 3; i++)
            {
                array3[i * 3] = array2[i * 3];
                array3[i * 3 + 1] = array2[i * 3 + 2];
                array3[i * 3 + 2] = array2[i * 3 + 1];
            }

            return array3;
        }

        return array2;
    }

    private PolygonPoint CreateRing(Point2[] points, bool reversed)
    {
        PolygonPoint head = new PolygonPoint();
        PolygonPoint current = head;
        PolygonPoint next = null;

        current.position = points[0];
        // Node i gets Length-1-i when reversed, so emitted indices point into the caller's array.
        if (reversed)
            current.IndexBeforeReversal = points.Length - 1;
        else
            current.IndexBeforeReversal = 0;

        for (int i = 1; i < points.Length; i++)
        {
            next = new PolygonPoint();
            if (reversed)
                next.IndexBeforeReversal = points.Length - i - 1;
            else
                next.IndexBeforeReversal = i;

            current.Next = next;
            next.position = points[i];
            current = next;
        }

        // Closing the ring needs at least two points; with one, next is still null here.
        next.Next = head;
        return head;
    }

    private int[] ClipEars(PolygonPoint head)
    {
        List<int> indexes = new List<int>();
        PolygonPoint current = head;
        int iterations = 0;

        // A cap of 100 steps per point ends the walk when no ear can be found, and whatever
        // triangles were collected are returned.
        while (iterations < 100 * Points.Length)
        {
            iterations++;

            Point2 v1 = current.position;
            Point2 v2 = current.Next.position;
            Point2 v3 = current.Next.Next.position;

            // Convexity is always tested with reversal false, so nearly collinear ears are not
            // cut; after 30 steps per point the containment check gets true, so points lying on
            // the triangle's edges stop blocking it.
            if (IsConvex(v1, v2, v3, false) && !CheckContainmentException(v1, v2, v3, iterations > 30 * Points.Length))
            {
                indexes.Add(current.IndexBeforeReversal);
                indexes.Add(current.Next.IndexBeforeReversal);
                indexes.Add(current.Next.Next.IndexBeforeReversal);
                // Unlinking the middle node removes the clipped corner; the walk then moves on to
                // current's new next.
                current.Next = current.Next.Next;
            }

            // Two nodes left means nothing more can be clipped; a three-point ring ends right
            // after its one ear is cut.
            if (current.Next.Next == current)
                break;

            current = current.Next;
        }

        return indexes.ToArray();
    }

    private sealed class PolygonPoint
    {
        public Point2 position;
        /// <summary>
        /// Index into the array passed to Triangulate, not into Points, which may be reversed.
        /// </summary>
        public int IndexBeforeReversal;
        public PolygonPoint Next;
    }
}
