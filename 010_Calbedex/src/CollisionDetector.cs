/*
 * Links nearby items in three passes: it bounds all item root positions, bins the items into a
 * grid with the same number of cells on each axis, then passes each item, for every item found in
 * the cells its threshold cube overlaps, to LinkIfClose. The grid only narrows the candidates.
 * LinkIfClose makes the final decision, receives the item paired with itself, and sees each nearby
 * pair from both sides.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Links items that are close to each other, using a uniform spatial grid to find candidates.
/// </summary>
internal sealed class CollisionDetector : ProximityLinker
{
    public override void ApplyConstraints(EditBuffer buffer)
    {
        List<ModelItem2> items = buffer.GetEntries();

        // The bounds start at the opposite float extremes, so the first position replaces both the
        // minimum and the maximum on each axis.
        double minX = float.MaxValue;
        double maxX = -float.MaxValue;
        double minY = float.MaxValue;
        double maxY = -float.MaxValue;
        double minZ = float.MaxValue;
        double maxZ = -float.MaxValue;

        for (int i = 0; i < items.Count; i++)
        {
            Vector33 position = items[i].GetRoot();
            if (position.X < minX)
            {
                minX = position.X;
            }

            if (position.X > maxX)
            {
                maxX = position.X;
            }

            if (position.Y < minY)
            {
                minY = position.Y;
            }

            if (position.Y > maxY)
            {
                maxY = position.Y;
            }

            if (position.Z < minZ)
            {
                minZ = position.Z;
            }

            if (position.Z > maxZ)
            {
                maxZ = position.Z;
            }
        }

        double sizeX = maxX - minX;
        double sizeY = maxY - minY;
        double sizeZ = maxZ - minZ;

        // Cells per axis grow with the cube root of the item count, times 1.3, truncated, with a
        // minimum of 2. For example, 1000 items give 10 × 1.3 = 13 cells, and 5 items give 1.71 ×
        // 1.3 = 2.2, which truncates to 2.
        int cellCount = (int)(Math.Pow((float)items.Count, 1d / 3d) * 1.3);
        if (cellCount < 2)
        {
            cellCount = 2;
        }

        var cells = new List<ModelItem2>[cellCount, cellCount, cellCount];
        // Dividing by size + 1 keeps the maximum coordinate below cellCount, so binning never
        // indexes past the last cell. For example, with size 9 and 2 cells the scale is 0.2, and
        // the far edge maps to 1.8, which is cell 1.
        double scaleX = cellCount / (sizeX + 1d);
        double scaleY = cellCount / (sizeY + 1d);
        double scaleZ = cellCount / (sizeZ + 1d);

        for (int i = 0; i < items.Count; i++)
        {
            Vector33 position = items[i].GetRoot();
            int cellX = (int)((position.X - minX) * scaleX);
            int cellY = (int)((position.Y - minY) * scaleY);
            int cellZ = (int)((position.Z - minZ) * scaleZ);
            if (cells[cellX, cellY, cellZ] == null)
            {
                cells[cellX, cellY, cellZ] = new List<ModelItem2>();
            }

            cells[cellX, cellY, cellZ].Add(items[i]);
        }

        float threshold = this.GetThreshold();
        for (int i = 0; i < items.Count; i++)
        {
            ModelItem2 item = items[i];
            Vector33 position = item.GetRoot();

            // The search range widens the item's position by the threshold on each side and
            // converts it to cell indices. It is clamped to the grid because the widened range can
            // fall outside the bounds.
            int fromX = (int)((position.X - minX - threshold) * scaleX);
            if (fromX < 0)
            {
                fromX = 0;
            }

            int fromY = (int)((position.Y - minY - threshold) * scaleY);
            if (fromY < 0)
            {
                fromY = 0;
            }

            int fromZ = (int)((position.Z - minZ - threshold) * scaleZ);
            if (fromZ < 0)
            {
                fromZ = 0;
            }

            int toX = (int)((position.X - minX + threshold) * scaleX);
            if (toX >= cellCount)
            {
                toX = cellCount - 1;
            }

            int toY = (int)((position.Y - minY + threshold) * scaleY);
            if (toY >= cellCount)
            {
                toY = cellCount - 1;
            }

            int toZ = (int)((position.Z - minZ + threshold) * scaleZ);
            if (toZ >= cellCount)
            {
                toZ = cellCount - 1;
            }

            for (int x = fromX; x <= toX; x++)
            {
                for (int y = fromY; y <= toY; y++)
                {
                    for (int z = fromZ; z <= toZ; z++)
                    {
                        List<ModelItem2> cell = cells[x, y, z];
                        if (cell != null)
                        {
                            for (int k = 0; k < cell.Count; k++)
                            {
                                this.LinkIfClose(item, cell[k]);
                            }
                        }
                    }
                }
            }
        }
    }
}
