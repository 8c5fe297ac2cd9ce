/*
 * Samples each shape's box center and four corners into a grid of up to 32 by 32 cells over the
 * combined bounds, then keeps shapes near cells holding more than the threshold. It returns that
 * subset only when over 90% of cells are empty, otherwise the input list.
 */
using System;
using System.Collections.Generic;

internal static class ItemSampler
{
	public static List<ShapeBase> FilterSparseItems(List<ShapeBase> boxes)
	{
		var box   = FootprintBuilder.ComputeBounds(boxes, false, true, null);
		// This threshold counts samples, five per box: with 10 boxes, (int)9.0 * 5 = 45, so a cell
		// needs more than 45 of the 50 samples.
		var split = (int)(boxes.Count * 0.9f) * 5;
		int cellsU, cellsV;
		// The longer side gets 32 cells and the shorter side a proportional count, so a 100 by 25
		// bound gives 32 by 8.
		if (box.GetSize().X / box.GetSize().Y > 1)
		{
			cellsU = 32;
			cellsV = Math.Min(32, Math.Max(1, (int)(32 / box.GetSize().X * box.GetSize().Y)));
		} else
		{
			cellsV = 32;
			cellsU = Math.Min(32, Math.Max(1, (int)(32 / box.GetSize().Y * box.GetSize().X)));
		}
		var counter = new int[cellsU, cellsV];
		var maxv    = new BoundingBox().Max.X;
		foreach (var aabb in boxes)
		{
			BoundingBox box3 = new();
			aabb.GetBoundingBox(box3);
			var plocs = new Point2[]
			{
				box3.GetCenter() - box.Min, box3.Min - box.Min, new Point2(box3.Max.X, box3.Min.Y) - box.Min,
				new Point2(box3.Min.X, box3.Max.Y) - box.Min, box3.Max - box.Min
			};
			for (var index = 0; index < plocs.Length; index++)
			{
				var pos = plocs[index];
				var u   = Math.Min(cellsU - 1, Math.Max(0, (int)(pos.X / box.GetSize().X * cellsU)));
				var v   = Math.Min(cellsV - 1, Math.Max(0, (int)(pos.Y / box.GetSize().Y * cellsV)));
				counter[u, v]++;
			}
		}
		var total = cellsU * cellsV;
		var free  = 0.0f;
		{
			var result = new List<ShapeBase>();
			var empty  = false;
			for (var u = 0; u < cellsU; u++)
			for (var v = 0; v < cellsV; v++)
			{
				if (counter[u, v] < 1) free++;
				if (counter[u, v] <= split) continue;
				Point2 pos = new(
					u * box.GetSize().X / cellsU + box.GetSize().X / cellsU / 2 + box.Min.X,
					v * box.GetSize().Y / cellsV + box.GetSize().Y / cellsV / 2 + box.Min.Y
				);
				Point2 size = new(box.GetSize().X / cellsU, box.GetSize().Y / cellsV);
				foreach (var aabb in boxes)
				{
					BoundingBox box3 = new();
					aabb.GetBoundingBox(box3);
					// Boxes whose Max.X equals that of a newly constructed BoundingBox are also
					// kept, and Contains prevents duplicates.
					if (box3.Max.X == maxv                                     ||
					    Math.Abs(pos.X - box3.GetCenter().X) < size.X &&
					    Math.Abs(pos.Y - box3.GetCenter().Y) < size.Y)
						if (!result.Contains(aabb)) result.Add(aabb);
				}
				empty = true;
			}
			return free / total > 0.9 && empty ? result : boxes;
		}
	}
}
