/*
 * Plain data classes for the plugin RPC layer, describing levels, project settings, uploads, site
 * limits and validation outcomes. None has behaviour, validation or shared state, so any rule
 * about their values must be kept by the code that fills and reads them. Some nest others:
 * LevelMapping holds ViewLevel and ResponseLevelsElevationMapping lists, and UploadResult holds
 * UploadResultDrawingInfo entries. Nullable members and lists with no initializer start as null,
 * so readers must check them before use.
 */
using Calbedex.Plugins.Core.File;
using Calbedex.Plugins.Core.RPC;
using Calbedex.Plugins.Site;
using Calbedex.Plugins.Site.Location;
using Calbedex.Plugins.Site.ViewPoint;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Calbedex.Plugins.Core.RPC
{
    public class LevelInfo
    {
        public string ExternalID { get; set; }

        public string Name { get; set; }

        public double Elevation { get; set; }

        public Boolean Has3D { get; set; }

        [DataMember(IsRequired = false)]
        public String DefaultDrawingExternalID { get; set; }

        /// <summary>
        /// User-defined type for the level.
        /// </summary>
        [DataMember(IsRequired = false)]
        public LevelUserTypeEnum UserType { get; set; }

    }

    public class LevelMapping
    {
        public List<ViewLevel> Levels { get; set; }

        /// <summary>
        /// Held in a list apart from Levels; nothing here links an entry to a level or blocks two
        /// entries with the same ExternalID.
        /// </summary>
        public List<ResponseLevelsElevationMapping>  ElevationMappings { get; set; }

    }

 

    /// <summary>
    /// Project filter of what to show per default when having chosen the project in the plugin
    /// </summary>
    public class PluginProjectSetting
    {

        public String ProjectName { get; set; }

        /// <summary>
        /// Nullable, so null means no project was given; a missing value does not become
        /// Guid.Empty.
        /// </summary>
        public  System.Guid? ProjectID { get; set; }

        public  int? SiteRightID { get; set; }

        public  int? SiteID { get; set; }

        /// <summary>
        /// These two lists have no initializer and stay null unless set.
        /// </summary>
        public List<CADModulesEnum> CADRights { get; set; }

        public List<ApplicationTypeEnum> ApplicationType { get; set; }

        public bool IsFavorited { get; set; }

        public string PhotoURL { get; set; }

        public bool IsBlocked { get; set; }

        [DataMember(IsRequired = false)]
        public bool MFARequired { get; set; }

        /// <summary>
        /// Which fields to show on Calbedex Field for this project
        /// </summary>
        [DataMember(IsRequired = false)]
        public FieldLevelEnum FieldLevel { get; set; }

        /// <summary>
        /// Which fields to show on Calbedex Box for this project
        /// </summary>
        [DataMember(IsRequired = false)]
        public BoxLevelEnum BoxLevel { get; set; }
    }





    /// <summary>
    /// Plugin Local User data
    /// </summary>
    public class PluginUserData
    {
        public System.Guid? LatestProjectID { get; set; }

        /// <summary>
        /// Nullable with no time zone stored; the DateTime Kind set by the caller is all that tells
        /// local from UTC.
        /// </summary>
        public DateTime? LastLogProjectOpen { get; set; }
    }

    public class PostLocationImage
    {
        public List<KeyValueShared> Metadata { get; set; }

        /// <summary>
        /// Raw image bytes with no size limit here; a large image is held fully in memory.
        /// </summary>
        public byte[] Data { get; set; }

        public LocationImageTypeEnum Type { get; set; }

        public string FileName { get; set; }

        [DataMember(IsRequired = false)]
        public String BinaryStoreGuid { get; set; }


    }

    public class ResponseLevelsElevationMapping
    {
        public double Elevation { get; set; }

        public string ExternalID { get; set; }

    }

    public class ResponseVersionInfo
    {
        public bool VersionValid { get; set; }

        public bool NewVersionAvailable { get; set; }

        public string ExtraInformation { get; set; }
    }


    public class SiteRestrictions
    {
        /// <summary>
        /// Each Max/Used pair is only reported; nothing here keeps Used at or below Max.
        /// </summary>
        public int MaxBuildingPolygons { get; set; }

        public int UsedBuildingPolygons { get; set; }

        public int MaxDrawings { get; set; }

        public int UsedDrawings { get; set; }

        public bool HasElements { get; set; }

        public bool Surroundings { get; set; }

        [DataMember(IsRequired = false)]
        public bool LevelsAllowed { get; set; }

    }

    public class UploadResult
    {
        public int BuildingModelBaseID { get; set; }

        public int BuildingModelID { get; set; }

        public List<UploadResultDrawingInfo> Drawings { get; set; }
    }

    public class UploadResultDrawingInfo
    {
        public string ExternalID { get; set; }
        /// <summary>
        /// A numeric identifier kept beside the string ExternalID, so a drawing can be found by
        /// either key.
        /// </summary>
        public int ID { get; set; }
    }

    public class ValidateFileNameData
    {
        public string FileName { get; set; }

        public string GUID { get; set; }

        /// <summary>
        /// A long, unlike the int identifiers in the other classes, so values above int.MaxValue
        /// fit here.
        /// </summary>
        public long FolderID { get; set; }
    }

    public class ValidationResult
    {
        /// <summary>
        /// Lowercase names are used as written; renaming them changes the member names that
        /// name-based serializers read and write.
        /// </summary>
        public List<string> errors { get; set; }

        public List<string> warnings { get; set; }

        [DataMember(IsRequired = false)]
        public String overAllError { get; set; }

        [DataMember(IsRequired = false)]
        public List<KeyValueStringString> fileGUIDToError { get; set; }

        [DataMember(IsRequired = false)]
        public List<KeyValueStringString> fileGUIDToWarnings { get; set; }

        [DataMember(IsRequired = false)]
        public List<KeyValueStringString> fileGUIDServerError { get; set; }

    }
}
