/*
 * Holds one clash record with its metadata, status, locations and photos; the constructor creates
 * empty Location and Photo lists so both are non-null on a new instance.
 */
using System.Collections.Generic;
using System;

namespace PluginCore.RPC.Models.ClashModels
{
    public class ClashResult
    {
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

        public ClashResult()
        {
            Location = new List<LocationModel>();
            Photo = new List<PostTaskPhoto>();
        }
    }
}
