using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Calbedex.Plugins.Core.Comments.Models;

/// <summary>
///     Helper methods for Navisworks documents, views, section planes and model items.
/// </summary>
public sealed class NavisworksHelpers
{
	/// <summary>
	///     Checks whether the <see cref="ModelItem" /> exists and has not been disposed.
	/// </summary>
	public static bool IsValidModelItem(ModelItem modelItem)
	{
		try
		{
			// Null and disposed items are both treated as invalid, and a warning is logged for
			// each.
			if (modelItem == null || modelItem.IsDisposed)
			{
				Logger.LogWarning("modelItem does not exist. Skipping.", null);
				return false;
			}
			return true;
		} catch (Exception e)
		{
			Logger.LogWarning("Exception thrown while checking if ModelItem is valid", e);
			return false;
		}
	}

	/// <summary>
	///     Retrieves all the <see cref="ModelItem" />s of a clash result.
	/// </summary>
	public static ModelItemCollection GetClashSelection(IClashResult clash,
	                                                    bool         allowSkip)
	{
		ModelItemCollection collection = new();
		// The composite selections are used only when skipping is allowed and every item in them
		// is valid; otherwise Selection1 and Selection2 are used instead.
		if (allowSkip && clash.CompositeItemSelection1.All(IsValidModelItem) &&
		    clash.CompositeItemSelection2.All(IsValidModelItem))
		{
			collection.AddRange(clash.CompositeItemSelection1);
			collection.AddRange(clash.CompositeItemSelection2);
		} else
		{
			Logger.LogWarning($@"Clash ""{clash.DisplayName}"" contains invalid model items. Skipping items.", null);
			ViewpointHelper.Include(collection, clash.Selection1);
			ViewpointHelper.Include(collection, clash.Selection2);
		}
		return collection;
	}

	/// <summary>
	/// The image size is taken from the active view's current pixel width and height.
	/// </summary>
	public static Bitmap CaptureActiveView(Document document)
	{
		return document.ActiveView
		                 .GenerateImage(ImageGenerationStyle.Scene,
		                              document.ActiveView.Width,
		                              document.ActiveView.Height);
	}

	/// <summary>
	///     Create a new <see cref="BoxCommentLocationModelClippingPlane" />. The location is scaled by the unit factor of
	///     the active document, and the direction is normalized.
	/// </summary>
	public static BoxCommentLocationModelClippingPlane
		CreateClippingPlane(Vector32 location, Vector32 normal)
	{
		// The factor scales the location only; the normal is left unscaled and is then normalized.
		var                         factor          = UnitConverter.GetUnitModifierInMeters(Autodesk.Navisworks.Api.Application.ActiveDocument.Units);
		var                         scaledLocation  = ViewpointHelper.ConvertNavisVectorToGoodVector(location * factor);
		var                         convertedNormal = ViewpointHelper.ConvertNavisVectorToGoodVector(normal).Normalize();
		BoxCommentLocationModelClippingPlane bcflocPlane = new()
		{
			Location  = scaledLocation,
			Direction = convertedNormal
		};
		return bcflocPlane;
	}

	public static List<BoxCommentLocationModelClippingPlane>
		ConvertSectionPlanes(List<PlaneData> boundPlanes)
	{
		var                         planesList = new List<BoxCommentLocationModelClippingPlane>();
		// Disabled planes are skipped, so the result can hold fewer entries than the input.
		foreach (var modelPlane in boundPlanes)
		{
			if (!modelPlane.Enabled) continue;
			var planeDistance = modelPlane.Distance;
			var predictedNormal =
				Utilities.ToPoint3(
					modelPlane.Normal);
			// The point on the plane is the normal times the distance, e.g. distance 2 with normal
			// (0,0,1) gives (0,0,2).
			var result = new Vector32(planeDistance * predictedNormal.X,
			                          planeDistance * predictedNormal.Y,
			                          planeDistance * predictedNormal.Z);
			// The normal is negated before conversion, so the stored direction points the opposite
			// way.
			planesList.Add(CreateClippingPlane(result, -predictedNormal));
		}
		return planesList;
	}

	public static List<BoxCommentLocationModelClippingPlane>
		ConvertSectionBox(             OrientedBoxData
		                                     sectionPlaneSet)
	{
		var planesList = new List<BoxCommentLocationModelClippingPlane>();
		var rot        = Utilities.ToPoint3(sectionPlaneSet.Rotation);
		// The rotation is given in degrees and is converted to radians before the matrices are
		// built.
		rot.X = Utilities.ToRadians(rot.X);
		rot.Y = Utilities.ToRadians(rot.Y);
		rot.Z = Utilities.ToRadians(rot.Z);
		// The Z, Y and X rotations are multiplied in that order, and changing the order changes
		// the result.
		var matrix = Matrix42.RotationZ(rot.Z) *
		             Matrix42.RotationY(rot.Y) *
		             Matrix42.RotationX(rot.X);
		var pMin         = Utilities.ToPoint3(sectionPlaneSet.Box[0]);
		var pMax         = Utilities.ToPoint3(sectionPlaneSet.Box[1]);
		// This is the box centre, e.g. corners (0,0,0) and (2,4,6) give (1,2,3).
		var middle       = (pMin + pMax) * 0.5;
		var matrixMiddle = FloatCompare.FromRotation(middle, matrix);
		foreach (var point in Utilities.SplitBounds(pMin, pMax))
		{
			var direction = Vector32.Zero();
			// Only the first axis whose magnitude is above 0.1 gets a direction of -1 or 1, so the
			// X test decides first.
			if (Math.Abs(point.X) > 0.1)
				direction.X = point.X < middle.X ? -1 : 1;
			else if (Math.Abs(point.Y) > 0.1)
				direction.Y = point.Y < middle.Y ? -1 : 1;
			else if (Math.Abs(point.Z) > 0.1) direction.Z = point.Z < middle.Z ? -1 : 1;
			// Points and directions are moved into model space through the centre and rotation
			// transform before the planes are built.
			var completePoint = matrixMiddle.Multiply(point);
			direction = matrixMiddle.ApplyToDirection(direction);
			planesList.Add(CreateClippingPlane(completePoint, direction));
		}
		return planesList;
	}

	/// <summary>
	///     Takes a <see cref="string">path</see> to a specific file on disk, and attempts to open it.
	///     <br />
	///     Exceptions thrown by <see cref="Document.TryOpenFile(string)" /> are logged.
	/// </summary>
	public static void TryOpenDocument(string filePath, Document forDocument)
	{
		try
		{
			// Failures are logged but not rethrown, so callers get no sign that the open failed.
			forDocument.TryOpenFile(filePath);
		} catch (Exception e)
		{
			Logger.LogCritical("Handling unexpected exception opening the document.", e);
		}
	}

	/// <summary>
	///     Take a <see cref="string" /> as file name and turn it into bytes; take the seed and turn it into bytes.
	///     Combine those two <see cref="byte">byte[]'s</see> into one long <see cref="byte">byte[]</see>, and
	///     convert it into a <see cref="string" /> using Base64, without trailing padding.
	/// </summary>
	public static string CombineToBase64(string fileName, string seed)
	{
		var stringBytes      = Encoding.UTF8.GetBytes(fileName);
		var seedBytes        = Encoding.UTF8.GetBytes(seed);
		var concatenatedText = new byte[stringBytes.Length + seedBytes.Length];
		stringBytes.CopyTo(concatenatedText, 0);
		seedBytes.CopyTo(concatenatedText, stringBytes.Length);
		var hash = Base64Encoder.Encode(concatenatedText);
		// The '=' padding is stripped, so the result may not decode as standard Base64 unless the
		// padding is added back.
		return hash.TrimEnd('=');
	}

	/// <summary>
	///     Take a <see cref="Image" /> and save it into a <see cref="MemoryStream" />, which will also be turned into a
	///     <see cref="byte">byte[]</see>.
	/// </summary>
	public static byte[] ImageToPngBytes(Image bitmap)
	{
		using var stream = new MemoryStream();
		bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
		// ToArray copies the buffer before the stream is disposed, so the bytes remain valid after
		// the method returns.
		var streamBytes = stream.ToArray();
		return streamBytes;
	}

	/// <summary>
	///     Multiply two <see cref="Rotation3D">rotations</see> together using quaternion multiplication.
	///     In a way 'Combining' them
	/// </summary>
	public static Rotation3D MultiplyRotations(Rotation3D left, Rotation3D right)
	{
		var result =
			new Rotation3D(left.D * right.A + left.A * right.D + left.B * right.C - left.C * right.B,
			               left.D * right.B + left.B * right.D + left.C * right.A - left.A * right.C,
			               left.D * right.C + left.C * right.D + left.A * right.B - left.B * right.A,
			               left.D * right.D - left.A * right.A - left.B * right.B - left.C * right.C);
		// The product is normalized so that rounding errors do not build up over repeated
		// combining.
		result.Normalize();
		return result;
	}


	/// <summary>
	///     Get the up vector of the <see cref="Viewpoint" />.
	/// </summary>
	public static Vector3D GetUpVector(Viewpoint view)
	{
		var rotation = view.Rotation;
		// The rotation is applied to the pure quaternion (0,1,0,0) as q·v·q⁻¹, so the result is
		// the local Y axis in world space.
		var reverse  = MultiplyRotations(new Rotation3D(0, 1, 0, 0), rotation.Invert());
		var transformedReverse = MultiplyRotations(rotation, reverse);
		return new Vector3D(transformedReverse.A,
		                    transformedReverse.B,
		                    transformedReverse.C).Normalize();
	}

	/// <summary>
	///     Get the position of the <see cref="Viewpoint" />.
	/// </summary>
	public static Point3D GetViewPosition(Viewpoint view)
	{
		return new Point3D(view.Position.X, view.Position.Y, view.Position.Z);
	}

	/// <summary>
	///     Get the direction of the <see cref="Viewpoint" />.
	/// </summary>
	public static Vector3D GetViewDirection(Viewpoint view)
	{
		var rotation = view.Rotation;
		// This is the same transform as the up vector, using local -Z as the viewing direction.
		var reverse  = MultiplyRotations(new Rotation3D(0, 0, -1, 0), rotation.Invert());
		var transformedReverse = MultiplyRotations(rotation, reverse);
		return new Vector3D(transformedReverse.A,
		                    transformedReverse.B,
		                    transformedReverse.C).Normalize();
	}

	/// <summary>
	///     Converts the camera of the <see cref="BoxCommentLocationModel" /> into an orthographic or perspective
	///     <see cref="CameraModel" />.
	/// </summary>
	public static CameraModel ConvertToCameraModel(BoxCommentLocationModel model)
	{
		try
		{
			CameraModel campoint = null;
			var factor = UnitConverter.GetUnitModifierInMeters(Autodesk.Navisworks.Api.Application.ActiveDocument.Units);
			if (model.CameraProjectionType == ProjectionType.Orthogonal)
			{
				var camUp       = model.UpVector;
				var camPoint    = model.ViewPoint;
				var camDir      = model.Direction;
				var camRatio    = model.AspectRatio ?? 1;
				// When no scale is set, 100 is used, and it is then multiplied by the document
				// unit factor.
				var camViewsize = (model.ViewToWorldScale ?? 100) * factor;
				campoint = new OrthographicCameraModel(camUp, camPoint, camDir, camRatio, camViewsize);
			} else if (model.CameraProjectionType == ProjectionType.Perspective)
			{
				var camUp    = model.UpVector;
				var camPoint = model.ViewPoint;
				var camDir   = model.Direction;
				var camRatio = model.AspectRatio ?? 1;
				var camFov   = model.FieldOfView;
				campoint = new PerspectiveCameraModel(camUp, camPoint, camDir, camRatio, camFov);
			}
			return campoint;
		} catch (Exception e)
		{
			// Errors are logged and null is returned, so callers must handle null.
			Logger.LogError("Improper viewpoint", e);
		}
		return null;
	}

	/// <summary>
	///     Returns the scale if it is not zero. Else it returns the default of 100.
	/// </summary>
	public static double OrDefaultScale(double scale)
	{
		var scaleNumber = scale;
		return scaleNumber == 0 ? 100 : scaleNumber;
	}

	/// <summary>
	///     Gets the <see cref="BoxCommentLocationModelComponent" /> from a <see cref="ModelItem" />.
	/// </summary>
	public static BoxCommentLocationModelComponent GetComponentModel(ModelItem model)
	{
		model = ResolveModelItem(model);
		return model == null ? null : CreateComponentModel(model);
	}


	/// <summary>
	///     Creates a new <see cref="BoxCommentLocationModelComponent" />, and populates it with relevant information.
	/// </summary>
	public static BoxCommentLocationModelComponent CreateComponentModel(ModelItem property)
	{
		string authoringToolId = null;
		string ifcGuid         = null;

		var authoringToolIdProperty =
			property.PropertyCategories.FindPropertyByName("LcRevitData", "LcRevitDatumElementUniqueId");
		// When the item has no Revit unique id property, the IFC GUID is derived from the instance
		// GUID.
		if (authoringToolIdProperty == null && property.InstanceGuid != Guid.Empty)
		{
			authoringToolId = property.InstanceGuid.ToString();
			ifcGuid         = GuidCodec.FormatCompressedGuid(property.InstanceGuid);
		} else
		{
			// This branch also runs when the property is null and the instance GUID is empty.
			ifcGuid = authoringToolIdProperty.Value.ToDisplayString();
			if (property.InstanceGuid != Guid.Empty)
				authoringToolId = property.InstanceGuid.ToString();
			else
				authoringToolId = GuidCodec.ParseCompressedGuid(ifcGuid).ToString();
		}
		return new BoxCommentLocationModelComponent
		       {
			       AuthoringToolID = authoringToolId, IfcGuid = ifcGuid, UniqueID = null
		       };
	}

	/// <summary>
	///     Gets a <see cref="ModelItem" /> which has a GUID, asking the user how to proceed if none is found.
	/// </summary>
	public static ModelItem ResolveModelItem(ModelItem model)
	{
		if (model.InstanceGuid == Guid.Empty)
		{
			// Only the first object ancestor is tried; its GUID is used when it has one.
			model = model.FindFirstObjectAncestor();

			if (model != null && model.InstanceGuid != Guid.Empty)
				return model;
			var result = MessageBox.Show(
			                             $@"Could not find a GUID for the selected object ""{GetItemName(model)}"".{Environment.NewLine}Do you want to continue the export? The component with this ID will be skipped, and you will have to assign it manually on the BoxComments website.",
			                             @"GUID not found for object", MessageBoxButton.OKCancel);
			switch (result)
			{
				// OK skips the component by returning null, and Cancel aborts the export with an
				// exception.
				case MessageBoxResult.OK:
					return null;
				case MessageBoxResult.Cancel:
					throw new InputException(
							$@"Could not find a GUID for the selected object ""{GetItemName(model)}"".{Environment.NewLine}User chose to cancel the export once they were informed of the missing GUID.{Environment.NewLine}Looking for an alternative ID, if one is assigned.",
							null, null);
			}
		}
		// Items with a GUID are returned unchanged.
		return model;
	}

	/// <summary>
	///     Gets the 'nice' version of an <see cref="Autodesk.Navisworks.Api">Navisworks</see> name.
	/// </summary>
	public static string GetItemName(ModelItem item)
	{
		// The display name is tried first, then the class display name, then the class name; a
		// null item gives null.
		return item?.DisplayName ?? item?.ClassDisplayName ?? item?.ClassName;
	}
}
