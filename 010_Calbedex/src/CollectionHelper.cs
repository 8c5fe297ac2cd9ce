/*
 * Extension helpers between the Navisworks API and the plugin's comment models: adding only valid
 * model items to a collection, filling a box comment's camera from a viewpoint, and converting and
 * reshaping Vector33 values.
 */
using System;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Comments.Models;

public static partial class CollectionHelper
{
    public static void AddItems(this ModelItemCollection col, ModelItemCollection items)
    {
        // Items that fail NavisworksUtils.IsValidItem are skipped with a warning instead of being
        // added.
        foreach (ModelItem item in items)
            if (NavisworksUtils.IsValidItem(item))
                col.Add(item);
            else
                Logger.LogWarning("Item {item} does not exist", null);
    }

    public static void ApplyViewpoint(this BoxCommentLocationModel location, Viewpoint viewpoint)
    {
        // This runs outside the try block, so a failure here reaches the caller instead of being
        // logged.
        var metersPerUnit = UnitConversion2.ToMetres(Application.ActiveDocument.Units);

        try
        {
            var lookDir = NavisworksUtils.GetViewDirection(viewpoint);
            var upView = NavisworksUtils.GetUpVector(viewpoint);
            var position = NavisworksUtils.GetViewpointPosition(viewpoint);

            // Direction, up vector and position come from the passed-in viewpoint; the focal
            // distance default of 1 is applied to the value CreateCopy returns.
            viewpoint = viewpoint.CreateCopy();
            if (!viewpoint.HasFocalDistance) viewpoint.FocalDistance = 1;

            if (viewpoint.Projection == ViewpointProjection.Orthographic)
            {
                // Half the vertical extent converted by metresPerUnit: an extent of 10 at 1 metre
                // per unit gives 5, and with a unit-length up vector the ratio is 5 × 3.125 / 1.25
                // = 12.5.
                var viewToWorldScale = viewpoint.VerticalExtentAtFocalDistance / 2.0 / metersPerUnit;

                var projectionSize = 3.125;
                var ratio = viewToWorldScale * projectionSize / (upView.Length * 1.25);
                location.CameraProjectionType = ProjectionType.Orthogonal;
                location.ViewToWorldScale = ratio;
            }
            else
            {
                double fov = viewpoint.FocalDistance;
                location.CameraProjectionType = ProjectionType.Perspective;
                location.FieldOfView = fov;
            }

            location.AspectRatio = viewpoint.AspectRatio;
            location.ViewPoint = position.ToVector();
            location.UpVector = upView.ToVector();
            location.Direction = lookDir.ToVector();
        }
        catch (Exception ex)
        {
            Logger.LogFatal("exception inside FillInViewpoint in CalbedexTable", ex);
        }
    }

    public static Vector33 ToVector(this Vector3D v1)
    {
        return new Vector33(v1.X, v1.Y, v1.Z);
    }

    public static Vector33 ToVector(this Point3D v1)
    {
        return new Vector33(v1.X, v1.Y, v1.Z);
    }


    public static Vector33 Scale(this Vector33 v1, double scale)
    {
        return new Vector33(v1.X * scale, v1.Y * scale, v1.Z * scale);
    }

    public static Vector33 SwapYZ(this Vector33 v1)
    {
        // Maps (x,y,z) to (x,z,−y) and normalizes; ToZUp maps (x,y,z) to (x,−z,y), so each undoes
        // the other apart from the normalization.
        return new Vector33(v1.X, v1.Z, v1.Y * -1).Normalized;
    }

    public static Vector33 ToZUp(this Vector33 v1)
    {
        return new Vector33(v1.X, v1.Z * -1, v1.Y).Normalized;
    }

    public static Point3D ToPoint3D(this Vector33 v1)
    {
        return new Point3D(v1.X, v1.Y, v1.Z);
    }

    public static double MaxAbsComponent(this Vector33 vector)
    {
        // Returns the signed component with the largest magnitude: (1,−3,2) gives −3. Ties keep
        // the earlier axis because the test is strict, and a zero vector gives 0.
        double val = 0;
        double largest = 0;
        if (Math.Abs(vector.X) > largest)
        {
            largest = Math.Abs(vector.X);
            val = vector.X;
        }

        if (Math.Abs(vector.Y) > largest)
        {
            largest = Math.Abs(vector.Y);
            val = vector.Y;
        }

        if (Math.Abs(vector.Z) > largest)
        {
            largest = Math.Abs(vector.Z);
            val = vector.Z;
        }

        return val;
    }
}
