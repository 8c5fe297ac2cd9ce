/*
 * Three plain data holders, ViewLevel, ViewRoom and ViewSite, each expose read/write properties
 * over private backing fields with no validation, defaults or logic linking one property to
 * another. No order of calls is needed, and every value keeps its type default until a caller
 * assigns it.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class ViewLevel
    {
        string Name_backing;
        public string Name
        {
            get { return Name_backing; }
            set { Name_backing = value; }
        }

        string ExternalID_backing;
        public string ExternalID
        {
            get { return ExternalID_backing; }
            set { ExternalID_backing = value; }
        }

        /// <summary>
        /// Nullable, so a level can have no elevation at all; it stays null until set, unlike the
        /// non-nullable double in PluginWeb_LevelData.
        /// </summary>
        double? Elevation_backing;
        public double? Elevation
        {
            get { return Elevation_backing; }
            set { Elevation_backing = value; }
        }

        string DefaultDrawingName_backing;
        public string DefaultDrawingName
        {
            get { return DefaultDrawingName_backing; }
            set { DefaultDrawingName_backing = value; }
        }

        string DefaultDrawingExternalID_backing;
        public string DefaultDrawingExternalID
        {
            get { return DefaultDrawingExternalID_backing; }
            set { DefaultDrawingExternalID_backing = value; }
        }

        /// <summary>
        /// When never assigned, this holds the LevelUserTypeEnum value 0, which is an enum's
        /// default.
        /// </summary>
        LevelUserTypeEnum UserType_backing;
        public LevelUserTypeEnum UserType
        {
            get { return UserType_backing; }
            set { UserType_backing = value; }
        }
    }
}


namespace Calbedex.Plugins.Core.RPC
{

    /// <summary>
    /// Pairs a display name with an identifier string; neither is checked here for null, emptiness
    /// or uniqueness.
    /// </summary>
    public class ViewRoom
    {
        string Name_backing;
        public string Name
        {
            get { return Name_backing; }
            set { Name_backing = value; }
        }

        string UniqueID_backing;
        public string UniqueID
        {
            get { return UniqueID_backing; }
            set { UniqueID_backing = value; }
        }
    }
}


namespace Calbedex.Plugins.Core.RPC
{
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    public class ViewSite
    {
        /// <summary>
        /// Defaults to 0 until assigned, so an unset ID can't be told apart from a real ID of 0.
        /// </summary>
        int ID_backing;
        public int ID
        {
            get { return ID_backing; }
            set { ID_backing = value; }
        }

        string Name_backing;
        public string Name
        {
            get { return Name_backing; }
            set { Name_backing = value; }
        }

        /// <summary>
        /// The getter returns the stored list itself, so a caller adding to it changes this object;
        /// it is null until assigned.
        /// </summary>
        List<ViewSiteApplicationTypeEnum> Applications_backing;
        public List<ViewSiteApplicationTypeEnum> Applications
        {
            get { return Applications_backing; }
            set { Applications_backing = value; }
        }

        /// <summary>
        /// Also defaults to 0 when never set.
        /// </summary>
        int AdminSiteRightsID_backing;
        public int AdminSiteRightsID
        {
            get { return AdminSiteRightsID_backing; }
            set { AdminSiteRightsID_backing = value; }
        }

        string ProxyUrl_backing;

        /// <summary>
        /// The DataMember attribute declares ProxyUrl optional (IsRequired = false) in its
        /// serialization metadata; the value itself may stay null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ProxyUrl
        {
            get { return ProxyUrl_backing; }
            set { ProxyUrl_backing = value; }
        }
    }
}
