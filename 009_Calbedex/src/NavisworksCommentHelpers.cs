using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows;
using Calbedex.Plugins.Core.Comments.Models;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api;
using Application = Autodesk.Navisworks.Api.Application;
using Exception = System.Exception;
using Point3D = Autodesk.Navisworks.Api.Point3D;
using Vector3D = Autodesk.Navisworks.Api.Vector3D;
using Document = Autodesk.Navisworks.Api.Document;

/// <summary>
/// Contains various helper functions used by BIM2019 code.
/// </summary>
public sealed class NavisworksCommentHelpers
{
    /// <summary>
    /// Checks wheter the  MolelItem in question is not null, is not disposed etc.
    /// </summary>
    /// <param name="item">The model item to handle</param>
    /// <returns>true if the item is valid, false otherwise</returns>
    public static bool IsItemUsable(ModelItem item)
    {
        // The check runs inside try because a model refresh can leave the item in a state where
        // even the IsDisposed read can throw; every failure reads as "not usable".
        try
        {
            if (item == null || item.IsDisposed)
            {
                Diagnostics2.Log(@"ModelItem is not valid anymore. It may be caused by refreshing current model.", null);
                return false;
            }

            return true;
        }
        catch (Exception e)
        {
            Diagnostics2.Log(@"Unable to get proper ModelItem. It may be caused by refreshing current model.", e);
            return false;
        }
    }

    /// <summary>
    /// We want the clashes to be bidirectional.
    /// We want to display the items from both sides of the clash.
    /// </summary>
    public static ModelItemCollection GetClashItems(IClashResult myClash, bool areValidItems)
    {
        ModelItemCollection itemCollection = new ModelItemCollection();
        // Both sides are copied whole only when the caller vouches for them and every item on both
        // sides passes the check; one bad item on either side sends the whole pair down the
        // filtered path.
        if (areValidItems &&
            myClash.CompositeItemSelection1.All(IsItemUsable) &&
            myClash.CompositeItemSelection2.All(IsItemUsable))
        {
            // Side 1 goes in before side 2, so both ends of the clash are displayed together.
            itemCollection.AddRange(myClash.CompositeItemSelection1);
            itemCollection.AddRange(myClash.CompositeItemSelection2);
        }
        else
        {
            Diagnostics2.Log("Not all items from pair " + myClash.DisplayName +
                             " can be selected. They will be filtered out.", null);
            // The fallback reads Selection1/Selection2 rather than the composite selections used
            // above.
            ModelItemHelpers.AddClashItemsWithoutValidityCheck(itemCollection, myClash.Selection1);
            ModelItemHelpers.AddClashItemsWithoutValidityCheck(itemCollection, myClash.Selection2);
        }

        return itemCollection;
    }

    /// <summary>
    /// Creates thumbnail image of the given document.
    /// </summary>
    /// <param name="document">Naviwsorks document to screenshot.</param>
    /// <returns>Image of the document.</returns>
    public static Bitmap CaptureThumbnail(Document document)
    {
        // The thumbnail has the full pixel size of the active view, so a large view gives a large
        // bitmap.
        return document.ActiveView.GenerateThumbnail(document.ActiveView.Width, document.ActiveView.Height);
    }

    /// <summary>
    /// Creates a clipping plane from a point and a normal.
    /// </summary>
    /// <param name="point">A point on the plane</param>
    /// <param name="normal">The normal of the plane</param>
    /// <returns>A clipping plane</returns>
    public static BoxCommentLocationModelClippingPlane CreateClippingPlane(
        Vector3 point, Vector3 normal)
    {
        // Only the position is scaled by the document unit multiplier; the normal is a direction
        // and is only re-oriented and normalised.
        var multiplier = UnitConverter.GetMultiplierTo(Application.ActiveDocument.Units);
        var location = ModelItemHelpers.ToUnityCoords(point * multiplier);
        var convertedNormal = ModelItemHelpers.ToUnityCoords(normal);
        // Normalising after the axis change gives a unit direction even when the input normal is
        // not unit length.
        var direction = convertedNormal.Normalized();
        return new BoxCommentLocationModelClippingPlane
        {
            Location = location,
            Direction = direction,
        };
    }

    /// <summary>
    /// Converts section planes to a clipping plane list.
    /// </summary>
    /// <param name="sectionPlanes">Section planes of the current view</param>
    /// <returns>List of clipping planes</returns>
    public static List<BoxCommentLocationModelClippingPlane> ConvertSectionPlanes(List<ClippingPlane> sectionPlanes)
    {
        var result = new List<BoxCommentLocationModelClippingPlane>();
        foreach (var plane in sectionPlanes)
        {
            // Disabled section planes are skipped, so the result may be shorter than the input or
            // empty.
            if (!plane.Enabled) continue;

            double distance = plane.Distance;
            var normal = VectorMath.ToVector3(plane.Normal);
            // The plane's point is the normal scaled by the distance, e.g. normal (0,0,1) with
            // distance 5 gives (0,0,5).
            Vector3 newPoint = new Vector3(distance * normal.X, distance * normal.Y, distance * normal.Z);
            // The normal is negated before conversion, so the clipping direction is opposite to
            // the section plane's normal.
            result.Add(
                CreateClippingPlane(newPoint, -normal));
        }

        return result;
    }

    /// <summary>
    /// Creates the six clipping planes of a rotated box.
    /// </summary>
    /// <param name="bbox">Bounding box of portion</param>
    /// <returns>List of clipping planes</returns>
    public static List<BoxCommentLocationModelClippingPlane> BuildBoxClippingPlanes(SceneTransform bbox)
    {
        var result = new List<BoxCommentLocationModelClippingPlane>();

        var r = VectorMath.ToVector3(bbox.Rotation);
        r.X = VectorMath.DegreesToRadians(r.X);
        r.Y = VectorMath.DegreesToRadians(r.Y);
        r.Z = VectorMath.DegreesToRadians(r.Z);
        // The matrices are multiplied Z, Y, X, so X is applied first, then Y, then Z; changing the
        // order changes the box orientation for combined rotations.
        var R = Matrix4.RotateZ(r.Z) * Matrix4.RotateY(r.Y) * Matrix4.RotateX(r.X);

        var bbPoint0 = VectorMath.ToVector3(bbox.Box[0]);
        var bbPoint1 = VectorMath.ToVector3(bbox.Box[1]);
        // The centre is the midpoint of the two corners, e.g. (0,0,0) and (2,4,6) give (1,2,3).
        var bbCenter = (bbPoint0 + bbPoint1) * 0.5;

        var tranform = GeometryMath.ToTransformMatrix(bbCenter, R);
        foreach (var bbPoint in VectorMath.SixPermutations(bbPoint0, bbPoint1))
        {
            var normal = Vector3.Zero();
            // The first coordinate with magnitude above 0.1 picks the face axis, and X is tested
            // before Y and Z; a point with all three near zero keeps a zero normal.
            if (Math.Abs(bbPoint.X) > 0.1)
            {
                // The sign comes from comparing with the centre, so a face on the low side points
                // -1 and one on the high side +1.
                normal.X = (bbPoint.X < bbCenter.X) ? -1 : 1;
            }
            else if (Math.Abs(bbPoint.Y) > 0.1)
            {
                normal.Y = (bbPoint.Y < bbCenter.Y) ? -1 : 1;
            }
            else if (Math.Abs(bbPoint.Z) > 0.1)
            {
                normal.Z = (bbPoint.Z < bbCenter.Z) ? -1 : 1;
            }

            // The point is moved as a position and the normal as a direction, so the normal gets
            // rotation only and no translation.
            var sectPoint = tranform.Pt(bbPoint);
            normal = tranform.UVec(normal);


            result.Add(CreateClippingPlane(sectPoint, normal));
        }

        return result;
    }

    /// <summary>
    /// Tries to open the selected file as a submodel inside a current model.
    /// If it is not possible the error is logged.
    /// </summary>
    /// <param name="filePath">File path to open.</param>
    /// <param name="model">Current navisworks document model.</param>
    public static void TryOpenDocument(string filePath, Document model)
    {
        try
        {
            // Any exception from opening the file is logged and swallowed, so callers never see a
            // failure.
            model.TryOpenFile(filePath);
        }
        catch (Exception e)
        {
            Diagnostics2.LogError("Cannot load file in model.", e);
        }
    }

    /// <summary>
    /// Creates a token from the two given strings.
    /// </summary>
    public static string CreateUrlSafeToken(string viewpointGuid, string displayName)
    {
        byte[] viewpointGuidBytes = Encoding.UTF8.GetBytes(viewpointGuid);
        byte[] nameBytes = Encoding.UTF8.GetBytes(displayName);
        // The GUID bytes come first, then the name bytes, with no separator, so different splits
        // of the same concatenated text give the same token.
        byte[] both = new byte[viewpointGuidBytes.Length + nameBytes.Length];
        viewpointGuidBytes.CopyTo(both, 0);
        nameBytes.CopyTo(both, viewpointGuidBytes.Length);

        // Trailing '=' padding is removed from the generated string.
        return FileNameFormatter.Generate(both).TrimEnd('=');
    }

    /// <summary>
    /// Converts image to a byte array.
    /// </summary>
    /// <param name="imageIn">Image to be converted.</param>
    /// <returns>The image as PNG bytes.</returns>
    public static byte[] ImageToPngBytes(Image imageIn)
    {
        byte[] byteArray;
        using (MemoryStream ms = new MemoryStream())
        {
            imageIn.Save(ms, ImageFormat.Png);
            byteArray = ms.ToArray();
        }

        return byteArray;
    }

    public static Rotation3D MultiplyRotations(Rotation3D q1, Rotation3D q2)
    {
        // Components A, B, C hold the vector part and D the scalar part; the product q1·q2 is not
        // commutative, so argument order matters.
        var result = new Rotation3D(
            q1.D * q2.A + q1.A * q2.D + q1.B * q2.C - q1.C * q2.B,
            q1.D * q2.B + q1.B * q2.D + q1.C * q2.A - q1.A * q2.C,
            q1.D * q2.C + q1.C * q2.D + q1.A * q2.B - q1.B * q2.A,
            q1.D * q2.D - q1.A * q2.A - q1.B * q2.B - q1.C * q2.C);
        // The product is normalised so repeated multiplication does not drift away from unit
        // length.
        result.Normalize();
        return result;
    }

    public static Vector3D GetViewUpVector(Viewpoint viewpoint)
    {
        // The local up axis (0,1,0) is written as a pure quaternion with zero scalar part.
        Rotation3D v = new Rotation3D(0, 1, 0, 0);
        Rotation3D r = viewpoint.Rotation;

        // Computing r·v·r⁻¹ rotates the local axis into world space; the vector part of the result
        // is the world direction.
        var vDir = MultiplyRotations(r, MultiplyRotations(v, r.Invert()));
        return new Vector3D(vDir.A, vDir.B, vDir.C).Normalize();
    }

    public static Point3D GetViewPosition(Viewpoint viewpoint)
    {
        return new Point3D(viewpoint.Position.X, viewpoint.Position.Y, viewpoint.Position.Z);
    }

    public static Vector3D GetViewForwardVector(Viewpoint viewpoint)
    {
        // The local forward axis is -Z, so the camera looks down negative Z before rotation.
        var v = new Rotation3D(0, 0, -1, 0);
        var r = viewpoint.Rotation;
        var vUp = MultiplyRotations(r, MultiplyRotations(v, r.Invert()));
        return new Vector3D(vUp.A, vUp.B, vUp.C).Normalize();
    }

    /// <summary>
    /// Converts a boxed comment location to an orthographic or perspective comment location.
    /// </summary>
    /// <param name="camera">Camera to be converted</param>
    /// <returns>Converted camera</returns>
    public static CommentLocationModel ConvertToViewpoint(
        BoxCommentLocationModel camera)
    {
        try
        {
            CommentLocationModel result = null;
            var multiplier = UnitConverter.GetMultiplierTo(Application.ActiveDocument.Units);

            // A projection type other than orthographic or perspective leaves the result null.
            if (camera.CameraProjectionType == ProjectionType.Orthographic)
            {
                // A missing aspect ratio defaults to 1.0, and a missing view-to-world scale
                // defaults to 100, both scaled by the unit multiplier.
                result = new OrthoCommentLocationModel(camera.UpVector, camera.ViewPoint,
                    camera.Direction,
                    camera.AspectRatio ?? 1.0,
                    camera.ViewToWorldScale.HasValue
                        ? multiplier * camera.ViewToWorldScale.Value
                        : multiplier * 100);
            }
            else if (camera.CameraProjectionType == ProjectionType.Perspective)
            {
                result = new PerspectiveCommentLocationModel(camera.UpVector, camera.ViewPoint, camera.Direction,
                    camera.AspectRatio ?? 1.0, camera.FieldOfView);
            }

            return result;
        }
        catch (Exception e)
        {
            // Any failure while converting is logged and the method returns null.
            Diagnostics2.LogException("UtilityFunctions::GetCommentLocationModelCamera", e);
        }

        return null;
    }

    /// <summary>
    /// Calculates the scale factor based on the value read from navisworks.
    /// A zero value is replaced by 100.
    /// </summary>
    /// <param name="scaleFactor">Value read from navisworks camera.</param>
    /// <returns>Scale factor used for calculating total scale factor.</returns>
    public static double ScaleOrDefault(double scaleFactor)
    {
        // Values within double.Epsilon of zero count as zero and become 100, e.g. 0 gives 100 and
        // 2.5 stays 2.5.
        return (Math.Abs(scaleFactor - 0) < double.Epsilon) ? 100 : scaleFactor;
    }

    /// <summary>
    /// Returns a boxed model component of a model item.
    /// </summary>
    /// <param name="modelItem"></param>
    /// <returns></returns>
    public static BoxCommentLocationModelComponent GetComponentModel(ModelItem modelItem)
    {
        // This call can show a dialog and can throw ModelItemException when the user cancels; a
        // null return means the user chose to continue without the object.
        modelItem = ResolveItemWithGuid(modelItem);
        if (modelItem == null)
        {
            return null;
        }
            
        return BuildComponentModel(modelItem);
    }

    public static BoxCommentLocationModelComponent BuildComponentModel(ModelItem modelItem)
    {
        string authoringToolID = null;
        string ifcGuid = null;

        // A Revit IfcGuid property takes priority for the IFC id; without it both ids come from
        // the instance GUID, or stay null when that GUID is empty.
        var property = modelItem.PropertyCategories.FindPropertyByName(@"LcRevitData", @"IfcGuid");
        if (property == null)
        {
            if (modelItem.InstanceGuid != Guid.Empty)
            {
                authoringToolID = modelItem.InstanceGuid.ToString();
                ifcGuid = GuidConverter.ToIfcGuid(modelItem.InstanceGuid);
            }
        }
        else
        {
            ifcGuid = property.Value.ToDisplayString();
            // When the item has no instance GUID, the authoring id is rebuilt from the IFC GUID
            // read above.
            authoringToolID = modelItem.InstanceGuid != Guid.Empty
                ? modelItem.InstanceGuid.ToString()
                : GuidConverter.FromIfcGuid(ifcGuid).ToString();
        }

        return new BoxCommentLocationModelComponent { AuthoringToolID = authoringToolID, IfcGuid = ifcGuid, UniqueID = null };
    }

    /// <summary>
    /// Returns a valid reference to a model item.
    ///
    /// Throws ModelItemException if the model item is not valid, and the user opts to end the operation by clicking cancel.
    ///
    /// Ask the used what to do if it it not valid, e.g. continue, or abort.
    /// </summary>
    /// <param name="modelItem"></param>
    /// <returns></returns>
    public static ModelItem ResolveItemWithGuid(ModelItem modelItem)
    {
        // Only items without an instance GUID are replaced by their first object ancestor; items
        // with a GUID are returned as they are.
        if (modelItem.InstanceGuid == Guid.Empty)
        {
            // Check if there are any ModelItems that are parents that are valid
            // There migh be a disrepency het bwenn the selection, and what is actually created in the
            // model. It can happen if the creator the model, has changed the model after it was exported to Navisworks
            // without refreshing the Navisworks file.
            modelItem = modelItem.FindFirstObjectAncestor();
            if (modelItem == null || modelItem.InstanceGuid == Guid.Empty)
            {
                var res = MessageBox.Show(
                    "Unable to find the object " + GetItemDisplayName(modelItem) + " in the Ifc export. The object may have been deleted from or renamed in the Ifc-export.\n\nDo you want to continue without a reference to the object?",
                    "Click OK to continue, or Cancel to abort",
                    MessageBoxButton.OKCancel);
                if (res == MessageBoxResult.OK)
                {
                    // Object is not valid.
                    return null;
                }

                // Cancel aborts the whole operation by throwing; OK makes the method return null.
                if (res == MessageBoxResult.Cancel)
                {
                    // abort the operation, by trowing an exception.
                    throw new ModelItemException("Unable to find the object " +
                                                 GetItemDisplayName(modelItem) + " in the Ifc export. The object was not uploaded to Calbedex BIM2019.",
                        null,
                        null);
                }
            }
        }

        return modelItem;
    }

    /// <summary>
    /// Returns a string of the model item.
    /// </summary>
    /// <param name="modelItem"></param>
    /// <returns></returns>
    public static string GetItemDisplayName(ModelItem modelItem)
    {
        if (modelItem == null)
        {
            return string.Empty;
        }

        // Falls back to the class display name and then the class name when earlier names are
        // null.
        return modelItem.DisplayName ?? (modelItem.ClassDisplayName ?? modelItem.ClassName);
    }
}
