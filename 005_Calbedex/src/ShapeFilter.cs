using System.Collections.Generic;

/// <summary>
/// Filters shapes by a bounding box.
/// </summary>
internal static class ShapeFilter
{
    /// <summary>
    /// Returns a flat list: closed and open shapes are kept without a bounds check, groups are
    /// flattened recursively, and any other shape is kept only when its own bounding box intersects
    /// bounds.
    /// </summary>
    public static List<ShapeBase> FilterShapes(List<ShapeBase> shapes, BoundingBox bounds)
    {
        List<ShapeBase> result = new List<ShapeBase>();
        foreach (ShapeBase shape in shapes)
        {
            if (shape is ClosedShape || shape is OpenShape)
            {
                result.Add(shape);
                continue;
            }

            if (shape is ShapeGroup group)
            {
                result.AddRange(FilterShapes(group.Shapes, bounds));
            }
            else
            {
                // A fresh box for each shape keeps one shape's extent out of the next shape's
                // test.
                BoundingBox shapeBounds = new BoundingBox();
                shape.ExtendBounds(shapeBounds);
                if (bounds.Intersects(shapeBounds))
                {
                    result.Add(shape);
                }
            }
        }

        return result;
    }
}
