/*
 * Extension methods that link Navisworks objects to the plugin's own models. They copy valid model
 * items between collections, fill a comment's box location with camera data from a viewpoint, and
 * convert vectors between Navisworks types and Vector3. The Vector3 helpers scale vectors, swap
 * up-axis conventions and pick the largest component.
 */
using System;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Comments.Models;

public static class NavisworksExtensions
{
    /// <summary>
    /// Add the items from the other collection to this collection. Skip items which are not valid instances.
    /// </summary>
    public static void AddValidItems(this ModelItemCollection thisCollection, ModelItemCollection otherCollection)
    {
        // Appends to thisCollection in place; nothing is returned, so items that fail the check
        // are simply missing.
        foreach (ModelItem item in otherCollection)
        {
            if (NavisworksHelper.IsValidInstance(item))
            {
                thisCollection.Add(item);
            }
            else
            {
                // Invalid items are only logged at debug level, so the caller gets no sign that
                // the result is shorter.
                Logger.LogDebug("AddRange(this ModelItemCollection thisCollection, ModelItemCollection otherCollection) - item.IsValidInstance() false", null);
            }
        }
    }

    /// <summary>
    /// Copies the camera of a viewpoint into a comment box location.
    /// </summary>
    public static void CopyViewpointTo(this BoxCommentLocationModel comment, Viewpoint viewpoint)
    {
        // Unit scale comes from the active document, not from the viewpoint passed in.
        double metersPerUnit = UnitsHelper.GetMetersPerUnit(Application.ActiveDocument.Units);
        try
        {
            // Up, direction and position are read from the caller's viewpoint before the copy is
            // made.
            var up = NavisworksHelper.UpVector(viewpoint);
            var direction = NavisworksHelper.ViewDirection(viewpoint);
            var point = NavisworksHelper.Position(viewpoint);
            // Works on a copy so that setting a default focal distance does not change the
            // caller's viewpoint.
            viewpoint = viewpoint.CreateCopy();
            if (!viewpoint.HasFocalDistance)
            {
                // Make sure there is a focal distance on the viewpoint.
                viewpoint.FocalDistance = 1;
            }

            if (viewpoint.Projection == ViewpointProjection.Orthographic)
            {
                // In orthographic projection, the extent is determined by the vertical extent.
                double realWidthAtFocalDistance = (viewpoint.VerticalExtentAtFocalDistance / 2) / metersPerUnit;

                // Example: vertical extent 10, 1 metre per unit and up length 1 give realWidth 5
                // and scale 3.125 * 5 / 1.25 = 12.5.
                double viewToWorldScale = 3.125 * realWidthAtFocalDistance / (up.Length * 1.25);
                comment.CameraProjectionType = ProjectionType.Orthographic;
                comment.ViewToWorldScale = viewToWorldScale;
            }
            else
            {
                // Perspective: the vertical view angle, given in radians, is sent in degrees.
                double fieldOfViewVertical = viewpoint.HeightField * 180.0 / Math.PI;
                comment.CameraProjectionType = ProjectionType.Perspective;
                comment.FieldOfView = fieldOfViewVertical;
            }
            // Aspect ratio and vectors are set for both projections, but only if nothing above
            // threw.
            comment.AspectRatio = viewpoint.AspectRatio;
            comment.ViewPoint = point.ToVector();
            comment.UpVector = up.ToVector();
            comment.Direction = direction.ToVector();
        }
        catch (Exception e)
        {
            // The error is logged, not rethrown, so the comment can be left partly filled.
            Logger.LogError("Failed to export navisworks viewpoint to workflow comment viewpoint.", e);
        }
    }

    public static Vector3 ToVector(this Vector3D vector)
    {
        return new Vector3(vector.X, vector.Y, vector.Z);
    }

    public static Vector3 ToVector(this Point3D vector)
    {
        return new Vector3(vector.X, vector.Y, vector.Z);
    }

    public static Vector3 Scale(this Vector3 value, double scaleFactor)
    {
        return new Vector3(value.X * scaleFactor, value.Y * scaleFactor, value.Z * scaleFactor);
    }

    public static Vector3 ConvertYUpToZUp(this Vector3 value)
    {
        // (x, y, z) becomes (x, z, -y), so (0, 1, 0) maps to (0, 0, -1).
        return new Vector3(value.X, value.Z, value.Y * -1);
    }

    public static Vector3 ConvertZUpToYUp(this Vector3 value)
    {
        // Reverses ConvertYUpToZUp but also normalizes, so (0, 0, -2) gives (0, 1, 0) and the
        // length is lost.
        return new Vector3(value.X, value.Z * -1, value.Y).Normalized;
    }

    public static Point3D ToPoint3D(this Vector3 vector)
    {
        return new Point3D(vector.X, vector.Y, vector.Z);
    }

    public static double MaxAbsComponent(this Vector3 value)
    {
        // Starting at 0 means an all-zero vector returns 0.
        double valueToReturn = 0;
        double largestValueToReturn = 0;
        // Strict comparisons let the earlier component win ties, so (1, -3, 3) returns -3, keeping
        // its sign.
        if (Math.Abs(value.X) > largestValueToReturn)
        {
            largestValueToReturn = Math.Abs(value.X);
            valueToReturn = value.X;
        }
        if (Math.Abs(value.Y) > largestValueToReturn)
        {
            largestValueToReturn = Math.Abs(value.Y);
            valueToReturn = value.Y;
        }
        if (Math.Abs(value.Z) > largestValueToReturn)
        {
            largestValueToReturn = Math.Abs(value.Z);
            valueToReturn = value.Z;
        }
        return valueToReturn;
    }
}
