using System;
using System.Collections.Generic;

namespace PluginCore.RPC.Models.ClashModels
{
    /// <summary>
    /// One clash to post, with its locations, photos, building ids and status.
    /// </summary>
    public class ClashResult
    {
        /// <summary>
        /// Both lists start empty so items can be added at once, but a caller or a serializer can
        /// still replace them with null.
        /// </summary>
        public ClashResult()
        {
            this.Location = new List<LocationModel>();
            this.Photo = new List<PostTaskPhoto>();
        }

        /// @brief E.g., hard, clearance
        public string Description;

        /// @brief unique ID of this clash result
        public string ClashGuid;

        /// @brief E.g., Pipe A vs Pipe B
        public string ClashName;

        /// @brief Creation date in UTC
        public DateTime CreationDate;

        /// @brief identifies the person/entity to blame for causing the
        /// clash (from NW clash test's "created_by" attribute)
        public string CreationAuthor;

        /// <summary>
        /// The location Information
        /// </summary>
        public List<LocationModel> Location;
        
        /// @brief Photo images to be associated with this clash
        public List<PostTaskPhoto> Photo;

        public string LocationName;
        
        /// <summary>
        /// Project setting carried with the clash; no constructor here sets it, so it stays null
        /// unless assigned.
        /// </summary>
        public ProjectSetting boxCommentProjectSetting;

        /// @brief BIM building asset base id
        public int BuildingBase;
        /// @brief BIM building asset id
        public int BuildingID;
        /// @brief ApprovedBy info for the BCF v3
        public string ApprovedBy;
        /// @brief Assigned to info for the BCF v3
        public string AssingedTo;

        /// @brief Daluxfm status for the BCF v3:
        public ClashResultStatus ClashStatus;
    }
}
