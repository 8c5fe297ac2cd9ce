using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Calbedex.Plugins.Core.Comments.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;

/// <summary>
/// Convenience methods for operating on ModelItems.
/// </summary>
public static class NavisworksUtils
{

    /// <summary>
    /// Determine if a ModelItem is in good order for adding a clash.
    /// </summary>
    /// <param name="item">The ModelItem to validate.</param>
    /// <returns>True if the ModelItem exists.</returns>
    public static bool IsValidItem(this ModelItem item)
    {
        // Disposed items are rejected so no clash is built from a ModelItem whose native object is
        // gone; any exception while checking counts as invalid.
        try
        {
            if (item == null
                || item.IsDisposed)
            {
                Logger.LogWarning(StringResolver.ResolveString(194183693), null);
                return false;
            }
            return true;
        }
        catch (Exception e)
        {
            Logger.LogWarning(StringResolver.ResolveString(194183717), e);
            return false;
        }
    }

    /// <summary>
    /// Get the clashing items of a TestResult.
    /// </summary>
    /// <param name="result">The result to get items from.</param>
    /// <param name="verbose">Use the composite items of the clash when they are all valid.</param>
    /// <returns>The clashing items.</returns>
    public static ModelItemCollection GetClashItems(this IClashResult result, bool verbose)
    {
        var composites = new ModelItemCollection();
        // Composite selections are used only when every item in both is still valid; otherwise the
        // direct selections are used, so one stale composite item switches the whole result over.
        if (verbose
            && result.CompositeItemSelection1.All(x => x.IsValidItem()) && result.CompositeItemSelection2.All(x => x.IsValidItem()))
        {
            composites.AddRange(result.CompositeItemSelection1);
            composites.AddRange(result.CompositeItemSelection2);
            return composites;
        }
        Logger.LogWarning(StringResolver.ResolveString(194186695) + result.DisplayName + StringResolver.ResolveString(194186730), null);
        CollectionHelper.AddItems(composites, result.Selection1);
        CollectionHelper.AddItems(composites, result.Selection2);
        return composites;
    }


    /// <summary>
    /// Gets an image of the active view in 3D.
    /// </summary>
    /// <param name="doc">The document to use.</param>
    /// <returns>An image of the active view.</returns>
    public static Bitmap CreateThumbnail(this Document doc)
    {
        // The image matches the active view's current width and height in pixels, so a larger view
        // gives a larger bitmap.
        return doc.ActiveView.GenerateImage(ImageGenerationStyle.Scene, doc.ActiveView.Width, doc.ActiveView.Height, true);
    }

    /// <summary>
    /// Generates a clipping plane model.
    /// </summary>
    /// <param name="position">The position of the plane.</param>
    /// <param name="normal">The normal of the plane.</param>
    /// <returns>The BoxCommentLocationModelClippingPlane model.</returns>
    public static BoxCommentLocationModelClippingPlane CreateClipPlane(Vector33 position, Vector33 normal)
    {
        // Position is scaled from document units to metres before conversion, while the normal is
        // not scaled because it is a direction.
        double metresPerUnit = UnitConversion2.ToMetres(Autodesk.Navisworks.Api.Application.ActiveDocument.Units);
        Vector33 navLocation = CollectionHelper.ConvertToLHCoordinate(position * metresPerUnit);
        Vector33 navNormal = CollectionHelper.ConvertToLHCoordinate(normal);
        // The stored direction is the negated normal, so callers pass the facing direction and
        // receive the opposite one in the model.
        Vector33 localNormal = navNormal.Negate();
        return new BoxCommentLocationModelClippingPlane
        {
            Location = navLocation,
            Direction = localNormal
        };
    }

    /// <summary>
    /// Gets a list of BoxCommentLocationModelClippingPlane models from a list of clipping planes.
    /// </summary>
    /// <param name="planesList">The list of ClippingPlane objects.</param>
    /// <returns>A list of BoxCommentLocationModel ClippingPlanes.</returns>
    public static List<BoxCommentLocationModelClippingPlane> ConvertClipPlanes(this List<ClippingPlane> planesList)
    {
        ClippingPlane plane;
        List<BoxCommentLocationModelClippingPlane> modelClippingPlanes = new List<BoxCommentLocationModelClippingPlane>();
        foreach (ClippingPlane basePlane in planesList)
        {
            plane = basePlane;
            // Disabled planes are skipped, so the result can hold fewer entries than the input, or
            // none.
            if (!plane.Enabled) continue;
            var distance = plane.Distance;
            var facingNormal = ProcessCleaner.PointFromCoordinates(plane.Normal);
            // The plane's point is the normal scaled by its distance, the point on the plane
            // nearest the origin; for example distance 2 and normal (0,0,1) give (0,0,2).
            Vector33 location = new Vector33(distance * facingNormal.X,
                                             distance * facingNormal.Y,
                                             distance * facingNormal.Z);
            // Negated here and negated again in CreateClipPlane, so the stored direction equals
            // the converted facing normal.
            var direction = -facingNormal;
            modelClippingPlanes.Add(NavisworksUtils.CreateClipPlane(location, direction));
        }
        return modelClippingPlanes;
    }

    /// <summary>
    /// Gets the clipping planes from a section box.
    /// </summary>
    /// <param name="box">The section box to extract clipping planes from.</param>
    /// <returns>A list of BoxCommentLocationModel clipping planes.</returns>
    public static List<BoxCommentLocationModelClippingPlane> ConvertSectionBox(this TransformData box)
    {
        var modelClippingPlanes = new List<BoxCommentLocationModelClippingPlane>();

        // Convert box rotation from degrees to radians
        Vector33 box_Rotation = ProcessCleaner.PointFromCoordinates(box.Rotation);

        // The rotation is read in degrees and converted in place, because the matrix builders
        // below take radians.
        box_Rotation.X = ProcessCleaner.DegreesToRadians(box_Rotation.X);
        box_Rotation.Y = ProcessCleaner.DegreesToRadians(box_Rotation.Y);
        box_Rotation.Z = ProcessCleaner.DegreesToRadians(box_Rotation.Z);

        // Order matters: Z times Y times X, so rotations cannot be reordered without changing the
        // resulting orientation.
        Matrix4 rotation = Matrix4.RotationZ(box_Rotation.Z) * Matrix4.RotationY(box_Rotation.Y) * Matrix4.RotationX(box_Rotation.X);

        Vector33 box_Transform = ProcessCleaner.PointFromCoordinates(box.Box[0]);
        Vector33 box_Lengths = ProcessCleaner.PointFromCoordinates(box.Box[1]);

        // The centroid is the midpoint of the two corner points; for example (0,0,0) and (4,2,6)
        // give (2,1,3).
        Vector33 box_Centroid = (box_Transform + box_Lengths) * 0.5;

        Matrix4 orientation = SphereGeometry.RotateVector(box_Centroid, rotation);

        foreach (Vector33 coord in ProcessCleaner.GetBoxFaceMidpoints(box_Transform, box_Lengths))
        {
            Vector33 direction = Vector33.Zero();
            // The first axis whose midpoint component exceeds 0.1 in magnitude decides the face
            // direction; a midpoint near zero on every axis leaves a zero direction.
            if (Math.Abs(coord.X) > 0.1)
            {
                // A face on the lower side of the centroid points toward negative X, otherwise
                // toward positive X.
                direction.X = coord.X < box_Centroid.X ? -1 : 1;
            }
            else if (Math.Abs(coord.Y) > 0.1)
            {
                direction.Y = coord.Y < box_Centroid.Y ? -1 : 1;
            }
            else if (Math.Abs(coord.Z) > 0.1)
            {
                direction.Z = coord.Z < box_Centroid.Z ? -1 : 1;
            }
            // Points are transformed with translation and directions without it, so the normals
            // are rotated only.
            Vector33 location = orientation.MultiplyPoint(coord);
            direction = orientation.MultiplyDirection(direction);
            modelClippingPlanes.Add(NavisworksUtils.CreateClipPlane(location, direction));
        }
        return modelClippingPlanes;
    }

    /// <summary>
    /// Open a file in the given document.
    /// </summary>
    /// <param name="filePath">Absolute path (networked accepted).</param>
    /// <param name="doc">The current active document.</param>
    public static void OpenDocument(string filePath, Document doc)
    {
        try
        {
            // Failures are only traced, so the caller gets no sign that the file did not open.
            doc.TryOpenFile(filePath);
        }
        catch (Exception e)
        {
            Logger.LogTrace(StringResolver.ResolveString(194186574), e);
            return;
        }
    }

    /// <summary>
    /// Creates a Base64 encoded MD5 hash of two concatenated strings, without padding.
    /// </summary>
    /// <param name="payload">The first string.</param>
    /// <param name="metadata">The second string.</param>
    /// <returns>The Base64 encoded hash without padding.</returns>
    public static string EncodeConcatenated(string payload, string metadata)
    {
        // Both strings are hashed as one UTF-8 byte sequence, so ("ab","c") and ("a","bc") give
        // the same hash.
        var payloadBytes = Encoding.UTF8.GetBytes(payload);
        var metadataBytes = Encoding.UTF8.GetBytes(metadata);
        var combinedBytes = new byte[payloadBytes.Length + metadataBytes.Length];
        payloadBytes.CopyTo(combinedBytes, 0);
        metadataBytes.CopyTo(combinedBytes, payloadBytes.Length);

        // Hash the combined payload and metadata bytes (remove padding)
        return HashUtility.ComputeMd5Base64(combinedBytes).TrimEnd('=');
    }
    /// <summary>
    /// Gets the byte array of a png from an image object.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <returns>The png byte array.</returns>
    public static byte[] ImageToPng(this Image image)
    {
        // The stream is disposed after ToArray copies the bytes, so the returned array stays
        // usable.
        using (MemoryStream ms = new MemoryStream())
        {
            image.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }
    }

    /// <summary>
    /// Combine two rotations, using a transform.
    /// </summary>
    /// <param name="rotation"></param>
    /// <param name="transform"></param>
    /// <returns>The combined rotation of the two input rotations.</returns>
    public static Rotation3D MultiplyRotations(Rotation3D rotation, Rotation3D transform)
    {
        // This is the quaternion product with D as the scalar part and A, B, C as the vector part;
        // the order of operands matters.
        Rotation3D result = new Rotation3D(
                   rotation.D * transform.A +
                   rotation.A * transform.D +
                   rotation.B * transform.C -
                   rotation.C * transform.B,

                   rotation.D * transform.B +
                   rotation.B * transform.D +
                   rotation.C * transform.A -
                   rotation.A * transform.C,

                   rotation.D * transform.C +
                   rotation.C * transform.D +
                   rotation.A * transform.B -
                   rotation.B * transform.A,

                   rotation.D * transform.D -
                   rotation.A * transform.A -
                   rotation.B * transform.B -
                   rotation.C * transform.C);

        // Normalising keeps the result a unit rotation despite rounding in repeated products.
        result.Normalize();

        return result;
    }

    /// <summary>
    /// Get the up vector of a Viewpoint.
    /// </summary>
    /// <param name="viewpoint">The viewpoint to be evaluated.</param>
    /// <returns>An up vector.</returns>
    public static Vector3D GetUpVector(this Viewpoint viewpoint)
    {
        var viewRotation = viewpoint.Rotation;
        // The unit Y axis as a pure quaternion is rotated by the view rotation, q·v·q⁻¹, giving
        // the camera's up axis in world space.
        var forwardRotation = NavisworksUtils.MultiplyRotations(new Rotation3D(0, 1, 0, 0), viewRotation.Invert());
        var baseVector = NavisworksUtils.MultiplyRotations(viewRotation, forwardRotation);
        return new Vector3D(baseVector.A, baseVector.B, baseVector.C).Normalize();
    }

    /// <summary>
    /// Get the position of a viewpoint.
    /// </summary>
    /// <param name="viewpoint">The viewpoint to be evaluated.</param>
    /// <returns>A position in a 3d space.</returns>
    public static Point3D GetViewpointPosition(this Viewpoint viewpoint)
    {
        return new Point3D(viewpoint.Position.X,
                           viewpoint.Position.Y,
                           viewpoint.Position.Z
                           );
    }

    /// <summary>
    /// Get the view direction of a Viewpoint.
    /// </summary>
    /// <param name="viewpoint">The viewpoint to be evaluated.</param>
    /// <returns>A view direction vector.</returns>
    public static Vector3D GetViewDirection(this Viewpoint viewpoint)
    {
        var viewRotation = viewpoint.Rotation;
        // The same sandwich product with negative Z gives the direction the camera looks.
        var upRotation = NavisworksUtils.MultiplyRotations(new Rotation3D(0, 0, -1, 0), viewRotation.Invert());
        var baseVector = NavisworksUtils.MultiplyRotations(viewRotation, upRotation);
        return new Vector3D(baseVector.A, baseVector.B, baseVector.C).Normalize();
    }


    /// <summary>
    /// Creates a viewpoint from the input location model.
    /// </summary>
    /// <param name="input">The model to convert to a ViewpointBase.</param>
    /// <returns>A viewpoint, or null.</returns>
    public static PluginCore.RPC.Models.BaseProjection ToViewpoint(this BoxCommentLocationModel input)
    {
        try
        {
            PluginCore.RPC.Models.BaseProjection output = null;
            // Document units are converted to metres; only the orthographic scale is multiplied by
            // this factor.
            double metresPerUnit = UnitConversion2.ToMetres(Autodesk.Navisworks.Api.Application.ActiveDocument.Units);
            if (input.CameraProjectionType == ProjectionType.Orthogonal)
            {
                Vector33 vpUp = input.UpVector;
                Vector33 vpPoint = input.ViewPoint;
                Vector33 vpDirection = input.Direction;
                // A missing aspect ratio falls back to 1 and a missing orthographic scale to 100.
                double vpAspectRatio = input.AspectRatio ?? 1;
                double vpOrthoScale = metresPerUnit * (input.ViewToWorldScale ?? 100);

                output = new PluginCore.RPC.Models.OrthogonalProjection(vpUp.ToPoint3D().ToVector3D(), vpPoint.ToPoint3D().ToVector3D(), vpDirection.ToPoint3D().ToVector3D(), vpOrthoScale) { AspectRatio = vpAspectRatio };
            }
            else if (input.CameraProjectionType == ProjectionType.Perspective)
            {
                Vector33 vpUp = input.UpVector;
                Vector33 vpPoint = input.ViewPoint;
                Vector33 vpDirection = input.Direction;
                double vpAspectRatio = input.AspectRatio ?? 1;
                double vpFieldOfView = input.FieldOfView;

                output = new PluginCore.RPC.Models.PerspectiveProjection(vpUp.ToPoint3D().ToVector3D(), vpPoint.ToPoint3D().ToVector3D(), vpDirection.ToPoint3D().ToVector3D(), vpFieldOfView) { AspectRatio = vpAspectRatio };
            }
            // Returns null when the projection type is neither orthographic nor perspective.
            return output;
        }
        catch (Exception e)
        {
            // Any exception is logged as fatal and null is returned instead of being thrown.
            Logger.LogFatal(StringResolver.ResolveString(194186604), e);
        }
        return null;
    }

    /// <summary>
    /// Return the input, or 100 if the input is zero.
    /// </summary>
    /// <param name="input">The input number.</param>
    /// <returns>100, or determined input.</returns>
    public static double ZeroToDefaultScale(double input)
    {
        // Only an exact zero is replaced; negative or tiny values pass through unchanged.
        return input == 0 ? 100 : input;
    }
    /// <summary>
    /// Serialise GUIDs of a ModelItem as a BoxCommentLocationModelComponent.
    /// </summary>
    /// <param name="item">The input ModelItem.</param>
    /// <returns>A BoxCommentLocationModelComponent defining the item.</returns>
    public static BoxCommentLocationModelComponent GetComponent(this ModelItem item)
    {
        // Can return null when the user accepts the prompt about a missing instance GUID, and then
        // no component is built.
        item = item.ResolveInstanceItem();
        if (item == null) return null;
        return item.CreateComponent();
    }

    /// <summary>
    /// Serialise GUIDs of a ModelItem as a BoxCommentLocationModelComponent.
    /// </summary>
    /// <param name="item">The input ModelItem.</param>
    /// <returns>A BoxCommentLocationModelComponent defining the item.</returns>
    public static BoxCommentLocationModelComponent CreateComponent(this ModelItem item)
    {
        string AuthoringToolID = null; string IfcGuid = null;
        DataProperty cat = item.PropertyCategories.FindPropertyByName(StringResolver.ResolveString(194186505), StringResolver.ResolveString(194186547));
        if (cat == null)
        {
            // Without the looked-up property, an item with an empty instance GUID yields a
            // component with both IDs null.
            if (item.InstanceGuid != Guid.Empty)
            {
                AuthoringToolID = item.InstanceGuid.ToString();
                IfcGuid = GuidFormatter.ToIfcGuid(item.InstanceGuid);
            }
        }
        else
        {
            IfcGuid = cat.Value.ToDisplayString();
            // The instance GUID wins when present; otherwise the authoring ID is derived back from
            // the IFC GUID.
            AuthoringToolID = item.InstanceGuid != Guid.Empty ? item.InstanceGuid.ToString() : GuidFormatter.FromIfcGuid(IfcGuid).ToString();
        }
        return new BoxCommentLocationModelComponent
        {
            AuthoringToolID = AuthoringToolID,
            IfcGuid = IfcGuid,
            UniqueID = null
        };
    }


    /// <summary>
    /// Expands a ModelItem to the first object ancestor.
    /// </summary>
    /// <param name="itemIn">The input ModelItem.</param>
    /// <returns>The first object ancestor.</returns>
    public static ModelItem ResolveInstanceItem(this ModelItem itemIn)
    {
        ModelItem item = itemIn;
        // Only items without an instance GUID are replaced by their first object ancestor.
        if (item.InstanceGuid == Guid.Empty)
        {
            item = item.FindFirstObjectAncestor();
            if (item == null || item.InstanceGuid == Guid.Empty)
            {
                // The name comes from the ancestor if one was found, else from the original item.
                string name = (item ?? itemIn).GetItemName();
                var sure = MessageBox.Show(StringResolver.ResolveString(194126304) + name + StringResolver.ResolveString(194186446), StringResolver.ResolveString(194146842), MessageBoxButton.OKCancel);
                // OK gives null so the caller skips the item; Cancel throws to stop the whole
                // operation.
                if (sure == MessageBoxResult.OK) return null;
                if (sure == MessageBoxResult.Cancel)
                    throw new ClashException(StringResolver.ResolveString(194126304) + name + StringResolver.ResolveString(194186314), null, null);
            }
        }
        return item;
    }


    /// <summary>
    /// Returns the DisplayName, or if unknown the ClassDisplayName, or else the ClassName.
    /// </summary>
    /// <param name="item">The ModelItem to fetch the name from.</param>
    /// <returns>The DisplayName, the ClassDisplayName or the ClassName.</returns>
    public static string GetItemName(this ModelItem item)
    {
        // Each fallback applies only when the previous name is null, not when it is empty.
        return item.DisplayName ?? item.ClassDisplayName ?? item.ClassName;
    }
}
