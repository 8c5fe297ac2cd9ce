/*
 * Finds nearby triangle pairs by sorting triangle centres into a uniform 3D grid. For each
 * triangle it visits only the cells within the tolerance of that triangle's centre. The bounding
 * box of the centres sets the grid extent and the triangle count sets the cell count. Every
 * candidate goes to ProcessPair, which decides what a pair means.
 */
using System;
using System.Collections.Generic;

internal sealed class GridPartitioner : TrianglePairFinder
{
    public override void FindPairs(TriangleSource source)
    {
        List<Triangle> triangles = source.GetTriangles();
        // This is float.MaxValue as a double; the box starts inverted so that the first centre
        // sets every bound.
        double maxValue = 3.4028234663852886e+38;
        double minX = maxValue;
        double maxX = -maxValue;
        double minY = maxValue;
        double maxY = -maxValue;
        double minZ = maxValue;
        double maxZ = -maxValue;

        for (int i = 0; i < triangles.Count; i++)
        {
            DoubleVector3 center = triangles[i].GetCenter();
            if (center.X < minX)
            {
                minX = center.X;
            }

            if (center.X > maxX)
            {
                maxX = center.X;
            }

            if (center.Y < minY)
            {
                minY = center.Y;
            }

            if (center.Y > maxY)
            {
                maxY = center.Y;
            }

            if (center.Z < minZ)
            {
                minZ = center.Z;
            }

            if (center.Z > maxZ)
            {
                maxZ = center.Z;
            }
        }

        double sizeX = maxX - minX;
        double sizeY = maxY - minY;
        double sizeZ = maxZ - minZ;
        // Cells per axis grow with the cube root of the triangle count. For 500 triangles, 7.94 *
        // 1.3 = 10.3, which gives 10 cells per axis. Fewer than 2 is raised to 2.
        int cells = (int)(Math.Pow((float)triangles.Count, 0.3333333333333333) * 1.3);
        if (cells < 2)
        {
            cells = 2;
        }

        List<Triangle>[,,] grid = new List<Triangle>[cells, cells, cells];
        // Dividing by size + 1 keeps the largest centre below index cells, since
        // size*cells/(size+1) < cells. It also avoids division by zero when all centres share a
        // coordinate.
        double scaleX = cells / (sizeX + 1d);
        double scaleY = cells / (sizeY + 1d);
        double scaleZ = cells / (sizeZ + 1d);
        for (int i = 0; i < triangles.Count; i++)
        {
            DoubleVector3 center = triangles[i].GetCenter();
            int cellX = (int)((center.X - minX) * scaleX);
            int cellY = (int)((center.Y - minY) * scaleY);
            int cellZ = (int)((center.Z - minZ) * scaleZ);
            // A cell list is created only on first use; empty cells stay null and are skipped in
            // the search.
            if (grid[cellX, cellY, cellZ] == null)
            {
                grid[cellX, cellY, cellZ] = new List<Triangle>();
            }

            grid[cellX, cellY, cellZ].Add(triangles[i]);
        }

        float tolerance = GetTolerance();
        for (int i = 0; i < triangles.Count; i++)
        {
            Triangle triangle = triangles[i];
            DoubleVector3 center = triangle.GetCenter();
            // The search box is the centre widened by the tolerance on each axis and clamped to
            // the grid.
            int fromX = (int)((center.X - minX - tolerance) * scaleX);
            if (fromX < 0)
            {
                fromX = 0;
            }

            int fromY = (int)((center.Y - minY - tolerance) * scaleY);
            if (fromY < 0)
            {
                fromY = 0;
            }

            int fromZ = (int)((center.Z - minZ - tolerance) * scaleZ);
            if (fromZ < 0)
            {
                fromZ = 0;
            }

            int toX = (int)((center.X - minX + tolerance) * scaleX);
            if (toX >= cells)
            {
                toX = cells - 1;
            }

            int toY = (int)((center.Y - minY + tolerance) * scaleY);
            if (toY >= cells)
            {
                toY = cells - 1;
            }

            int toZ = (int)((center.Z - minZ + tolerance) * scaleZ);
            if (toZ >= cells)
            {
                toZ = cells - 1;
            }

            for (int x = fromX; x <= toX; x++)
            {
                for (int y = fromY; y <= toY; y++)
                {
                    for (int z = fromZ; z <= toZ; z++)
                    {
                        List<Triangle> cell = grid[x, y, z];
                        if (cell != null)
                        {
                            for (int k = 0; k < cell.Count; k++)
                            {
                                // Every triangle in the covered cells is offered, with no distance
                                // filter here. With a non-negative tolerance that includes the
                                // triangle itself, and each nearby pair is seen from both sides,
                                // as (a, b) and (b, a).
                                ProcessPair(triangle, cell[k]);
                            }
                        }
                    }
                }
            }
        }
    }
}
