using System.Runtime.Serialization;

namespace PluginCore.RPC;

/// <summary>
/// <para>
/// Gets fragment data. Main properties to assist NWD generation.
/// </para>
/// <para>
/// Reference metadata in: http://download.autodesk.com/global/docs/navisworks2014/en_us/publishingapi/DotNet/html/P_Autodesk_Navisworks_Api_ModelItem_HasGeometry.htm.
/// </para>
/// </summary>
public class FragmentInfo{
	/// <summary>
	///     Gets/Sets property FileID.
	/// </summary>
	public string FileID { get; set; }

	/// <summary>
	///     Gets/Sets the fragment file data in binary form.
	/// </summary>
	public byte[] FileData { get; set; }

	/// <summary>
	///     Gets/Sets a description of the collection of ModelItems associated with this file.
	/// </summary>
	public string GeometrySelection { get; set; }

	/// <summary>
	///     Gets/Sets a minimum bounding box that encloses the geometry of the file.
	/// </summary>
	public string BoundingVolume { get; set; }

	/// <summary>
	///     Gets/Sets a number spatial regions (rooms) in the file.
	/// </summary>
	public int RoomCount { get; set; }

	/// <summary>
	///     Gets/Sets a number of polygons in the file.
	///     Result is a sum of the TotalMeshCount and the TotalLineCount from FragmentGeometry.
	/// </summary>
	public int PolygonCount { get; set; }

	/// <summary>
	///     Gets/Sets if the file is the main one.
	/// </summary>
	public bool IsMainFile { get; set; }

	/// <summary>
	///     Gets/Sets the total number of polygons after triangulating all of the meshes in the file.
	///     Default is 0.
	/// </summary>
	[DataMember(IsRequired = false)]
	public int GrossPolygonCount { get; set; } = 0;

	/// <summary>
	///     Gets/Sets a unique file ID used in conjunction with the TeamBinaryStoreId to store the model
	///     for subsequent uploading and processing.
	///     Default is null.
	/// </summary>
	[DataMember(IsRequired = false)]
	public string PayloadGuid { get; set; } = null;

	/// <summary>
	///     Gets/Sets a drawing information related to the fragment file.
	///     Default is null.
	/// </summary>
	[DataMember(IsRequired = false)]
	public DrawingInfo Drawing { get; set; } = null;
}
