using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC;

/// <summary>
/// Image attached to a location. Type tells the first image from the second; Metadata and Data are
/// null until assigned.
/// </summary>
public class PostLocationImage{
	/// <summary>
	///     Gets/Sets a list with picture metadata (List of 2 KeyValueString isnatnces)
	/// </summary>
	public List<KeyValueShared> Metadata { get; set; }

	/// <summary>
	///     Gets/Sets the binary picture
	/// </summary>
	public byte[] Data { get; set; }

	/// <summary>
	///     Gets/Sets the locationImage: first or second
	/// </summary>
	public LocationImageTypeEnum Type { get; set; }

	/// <summary>
	///     Gets/Sets the picture name
	/// </summary>
	public string FileName { get; set; }

	/// <summary>
	///     Gets/Sets the binary store guid value
	/// </summary>
	[DataMember(IsRequired = false)]
	public string BinaryStoreGuid { get; set; }
}
