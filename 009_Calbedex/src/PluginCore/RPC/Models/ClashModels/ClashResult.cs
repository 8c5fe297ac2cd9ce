/*
 * Holds one clash record with text, author, date, status, building IDs, a project setting, and
 * lists of locations and photos.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC.Models.ClashModels
{
	public class ClashResult
	{
		/// <summary>
		/// Both lists start empty, so Location and Photo are non-null on a new instance; the other
		/// reference fields stay null.
		/// </summary>
		public ClashResult()
		{
			this.Location = new List<LocationModel>();
			this.Photo = new List<PostTaskPhoto>();
		}

		public string Description;

		public string ClashGuid;

		public string ClashName;

		public DateTime CreationDate;

		public string CreationAuthor;

		public List<LocationModel> Location;

		public List<PostTaskPhoto> Photo;

		public string LocationName;

		public ProjectSetting boxCommentProjectSetting;

		public int BuildingBase;

		public int BuildingID;

		public string ApprovedBy;

		public string AssingedTo;

		public ClashResultStatus ClashStatus;
	}
}
