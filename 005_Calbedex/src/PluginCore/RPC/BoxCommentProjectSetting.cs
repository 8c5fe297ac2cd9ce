using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace PluginCore.RPC
{
    /// <summary>
    /// Project entry as listed for comments. The ID fields are nullable, so a missing ID stays null
    /// rather than 0.
    /// </summary>
    public class BoxCommentProjectSetting
    {
        /// <summary>
        /// ProjectName may be null, because no default is assigned.
        /// </summary>
        private string projectName;
        /// <summary>
        /// Reading ProjectID.Value while it is null throws InvalidOperationException. Use HasValue
        /// or GetValueOrDefault when 0 is wanted instead.
        /// </summary>
        private int? projectID;
        private int? siteRightID;
        private int? siteID;
        /// <summary>
        /// Unlike the ID fields, these bools cannot hold null, so an absent value and an explicit
        /// false look the same.
        /// </summary>
        private bool hasFreeBIM;
        private bool isFavorited;
        /// <summary>
        /// PhotoURL is kept as a raw string, and nothing here checks that it is a well-formed URL
        /// or non-empty.
        /// </summary>
        private string photoURL;

        public string ProjectName
        {
            get
            {
                return projectName;
            }

            set
            {
                projectName = value;
            }
        }

        public int? ProjectID
        {
            get
            {
                return projectID;
            }

            set
            {
                projectID = value;
            }
        }

        public int? SiteRightID
        {
            get
            {
                return siteRightID;
            }

            set
            {
                siteRightID = value;
            }
        }

        public int? SiteID
        {
            get
            {
                return siteID;
            }

            set
            {
                siteID = value;
            }
        }

        /// <summary>
        /// The three members below are optional. When they are missing, the bools read false and
        /// PhotoURL stays null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool HasFreeBIM
        {
            get
            {
                return hasFreeBIM;
            }

            set
            {
                hasFreeBIM = value;
            }
        }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool IsFavorited
        {
            get
            {
                return isFavorited;
            }

            set
            {
                isFavorited = value;
            }
        }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string PhotoURL
        {
            get
            {
                return photoURL;
            }

            set
            {
                photoURL = value;
            }
        }
    }
}
