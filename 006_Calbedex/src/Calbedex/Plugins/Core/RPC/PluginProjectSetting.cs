/*
 * Carries one project's settings: its name, nullable project, site-right and site identifiers,
 * lists of CAD and application rights, and account flags such as favorited, blocked and MFA. Every
 * property is a bare get/set over its own field with no validation, so nulls, empty lists and
 * duplicates pass through untouched.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class PluginProjectSetting
    {
        string projectName;
        /// <summary>
        /// Nullable, so an unset project ID stays distinguishable from a set one; SiteRightID and
        /// SiteID follow the same pattern.
        /// </summary>
        EntityId? projectID;
        int? siteRightID;
        int? siteID;
        /// <summary>
        /// Both lists start null, not empty, so callers must check for null before enumerating
        /// them.
        /// </summary>
        List<CADModulesEnum> cADRights;
        List<ApplicationTypeEnum> applicationType;

        bool isFavorited;
        string photoURL;
        bool isBlocked;
        bool mFARequired;
        FieldLevelEnum fieldLevel;
        BoxLevelEnum boxLevel;


        public string ProjectName
        {
            get => projectName;
            set => projectName = value;
        }
        public EntityId? ProjectID
        {
            get => projectID;
            set => projectID = value;
        }
        public int? SiteRightID
        {
            get => siteRightID;
            set => siteRightID = value;
        }
        public int? SiteID
        {
            get => siteID;
            set => siteID = value;
        }
        public List<CADModulesEnum> CADRights
        {
            get => cADRights;
            set => cADRights = value;
        }
        public List<ApplicationTypeEnum> ApplicationType
        {
            set => applicationType = value;
            get => applicationType;
        }

        public bool IsFavorited
        {
            get => isFavorited;
            set => isFavorited = value;
        }
        public string PhotoURL
        {
            get => photoURL;
            set => photoURL = value;
        }

        public bool IsBlocked
        {
            get => isBlocked;
            set => isBlocked = value;
        }

        /// <summary>
        /// The last three properties are marked optional; when a payload omits them they keep their
        /// defaults, false for MFARequired and the zero value of each enum.
        /// </summary>
        [DataMember(IsRequired=false)]
        public bool MFARequired
        {
            get => mFARequired;
            set => mFARequired = value;
        }
        
        [DataMember(IsRequired=false)]
        public FieldLevelEnum FieldLevel
        {
            get => fieldLevel;
            set => fieldLevel = value;
        }

        [DataMember(IsRequired = false)]
        public BoxLevelEnum BoxLevel
        {
            get => boxLevel;
            set => boxLevel = value;
        }

    }
}
