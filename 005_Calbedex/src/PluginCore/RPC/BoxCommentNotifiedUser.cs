using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace PluginCore.RPC
{
    /// <summary>
    /// A user to notify about a comment. SiteUserID is an int, so an absent value reads as 0.
    /// </summary>
    public class BoxCommentNotifiedUser
    {
        private int siteUserID;
        private string name;
        /// <summary>
        /// Company and Email are plain strings with no format check, and either may be null.
        /// </summary>
        private string company;
        private string email;

        /// <summary>
        /// The setter accepts any int, including 0 and negatives, so nothing here tells a real ID
        /// from an absent one.
        /// </summary>
        public int SiteUserID
        {
            get
            {
                return siteUserID;
            }

            set
            {
                siteUserID = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string Company
        {
            get
            {
                return company;
            }

            set
            {
                company = value;
            }
        }

        public string Email
        {
            get
            {
                return email;
            }

            set
            {
                email = value;
            }
        }
    }
}
