using Navisworks_ClashReporter;
using Navisworks_ClashReporter.Configs;
using Navisworks_ClashReporter.DataBaseModels;
using Navisworks_ClashReporter.Helpers;
using Navisworks_ClashReporter.UIModels;
using PluginCore.RPC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PluginCore.RPC.Models.ClashModels;

/// <summary>
///     Class to represent the Clash Results
/// </summary>
public class ClashResultModel{
	/// <summary>
	/// Free-text clash description; null unless set.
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
	///     Gets or sets project locations
	/// </summary>
	public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();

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
	///     Gets/Sets the initial equal status
	/// </summary>
	public ClashResultStatus ClashStatus;
}
