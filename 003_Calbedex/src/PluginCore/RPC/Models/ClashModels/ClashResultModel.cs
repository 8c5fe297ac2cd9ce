using System;
using System.Collections.Generic;

namespace PluginCore.RPC.Models.ClashModels
{
    /// <summary>
    /// The same clash fields as ClashResult, but its locations are BoxCommentLocationModel and it
    /// carries neither photos nor a project setting.
    /// </summary>
    public class ClashResultModel
    {
        /// <summary>
        /// Location starts empty; assigning null to it later is still possible.
        /// </summary>
        public ClashResultModel()
        {
            this.Location = new List<BoxCommentLocationModel>();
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
        public List<BoxCommentLocationModel> Location;
        
        public string LocationName;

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
