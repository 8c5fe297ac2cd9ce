using PluginCore.RPC.Models;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using KeyValueShared = Calbedex.Plugins.Core.RPC.KeyValueShared;

namespace PluginCore.RPC.Models.ClashModels;

/// <summary>
/// <para>
/// Data Contract to define a Task Photo.
/// </para>
/// </summary>
public class PostTaskPhoto{
	/// <summary>
	/// Backing field starts at zero, so an unset attachment ID is sent as 0 rather than omitted.
	/// </summary>
	private int _commentRevisionAttachmentID = 0;

	/// <summary>
	///     Gets/Sets the CommentRevisionAttachmentID property
	/// </summary>
	public int CommentRevisionAttachmentID{
		// Plain pass-through; the getter and setter add no checks, so any integer, including
		// negative, is kept.
		get => _commentRevisionAttachmentID;
		set => _commentRevisionAttachmentID = value;
	}

	/// <summary>
	///     Gets/Sets a list with picture metadata (List of 2 KeyValueShared isnatnces)
	///     FileSource = photoSource
	///     ActivityDate =  DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffffff");
	/// </summary>
	public List<KeyValueShared> Metadata;

	/// <summary>
	///     Gets/Sets the binary picture
	/// </summary>
	public byte[] Data;

	/// <summary>
	///     Gets/Sets Image Extension
	///     Validas vals  PNG, JPG ou JPEG
	/// </summary>
	public string Extension;

	/// <summary>
	///     Gets/Sets the id of the file upload
	/// </summary>
	[DataMember(IsRequired = false)]
	public int? UploadID;

	/// <summary>
	///     Gets/Sets the area file revision ID
	///     Not important
	///     Default PhotoCount
	/// </summary>
	public int? AreaFileRevisionID;

	/// <summary>
	///     Gets/Sets the photo file name (only the name is taken into account)
	///     0_yyyyMMdd_HHmmssfff
	///     photoSource is taken (building_storey_workarea)
	/// </summary>
	public string FileName;

	/// <summary>
	///     Gets/Sets the binary store guid value
	///     In our case is going to be allways be null
	///     Defult null
	/// </summary>
	[DataMember(IsRequired = false)]
	public string BinaryStoreGuid;
}
