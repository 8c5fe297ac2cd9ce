using PluginCore.RPC.Models;
using System;
using System.Collections.Generic;

namespace PluginCore.RPC.Models.ClashModels;

/// <summary>
/// <para>
/// Data Contract to define Clash Result object.
/// </para>
/// </summary>
public class ClashResult{
	/// <summary>
	/// Free-text clash description; unlike Location and Photo it is not initialised, so it stays
	/// null unless set.
	/// </summary>
	public string Description;

	/// <summary>
	///     Gets or sets clash creation guid
	/// </summary>
	public string ClashGuid;

	/// <summary>
	///     Gets or sets clash creation name
	/// </summary>
	public string ClashName;

	/// <summary>
	///     Gets or sets creation date
	/// </summary>
	public DateTime CreationDate;

	/// <summary>
	///     Gets or sets creation authore
	/// </summary>
	public string CreationAuthor;

	/// <summary>
	///     Gets or sets the locations
	/// </summary>
	public List<LocationModel> Location;

	/// <summary>
	///     Gets or sets the photos
	/// </summary>
	public List<PostTaskPhoto> Photo;

	/// <summary>
	///     Gets/Sets box Comment Project Setting
	/// </summary>
	public ProjectSetting boxCommentProjectSetting;

	/// <summary>
	///     Gets or sets the location name
	/// </summary>
	public string LocationName;

	/// <summary>
	///     Gets/Sets the building base ID
	/// </summary>
	public int BuildingBase;

	/// <summary>
	///     Gets/Sets the building ID
	/// </summary>
	public int BuildingID;

	/// <summary>
	///     Gets/Sets Resolved By
	///     Custom Logic: Received from AutomaticApproval clashEvent -> setToApprove
	///     UI Logic: Received from BCCommentVC SubmitBtn_Click
	/// </summary>
	public string ApprovedBy;

	/// <summary>
	///     Gets/Sets Resolved To
	///     Custom Logic: Received from AutomaticApproval clashEvent -> setToApprove
	///     UI Logic: Received from BCCommentVC SubmitBtn_Click
	/// </summary>
	public string AssingedTo;

	/// <summary>
	/// Status of the clash result; an unset field holds the enum's zero value.
	/// </summary>
	public ClashResultStatus ClashStatus;

	/// <summary>
	///     Creates new intance of ClashResult without any parameters
	/// </summary>
	public ClashResult(){
		// Both lists start empty rather than null, so callers can add locations and photos
		// straight after construction.
		Location = new List<LocationModel>();
		Photo = new List<PostTaskPhoto>();
	}
}
