/*
 * Declares plain data contracts that carry JSON-RPC payloads. Each class holds only
 * auto-properties marked as data members, so the serializer maps them by property name and the
 * classes add no logic of their own. Some contracts nest others: an upload result carries a list
 * of per-drawing ID pairs, and a building model view embeds the fragment for its main upload.
 * Renaming any property changes the key used on the wire.
 */
namespace PluginCore.RPC
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;

    /// <summary>
    /// Only used for serialization for json-rpcs
    /// </summary>
    [DataContract]
    public class SimpleDateTime
    {
        /// <summary>
        /// Date and time are split into separate integer fields with no seconds, and nothing here
        /// checks their ranges, so any int, such as a Month of 13, passes through unchanged.
        /// </summary>
        [DataMember]
        public int Year { get;  set; }

        [DataMember]
        public int Month { get;  set; }

        [DataMember]
        public int Day { get;  set; }

        [DataMember]
        public int Hour { get;  set; }

        [DataMember]
        public int Minute { get;  set; }
    }

    /// <summary>
    /// Site restrictions
    /// </summary>
    [DataContract]
    public class SiteRestrictions
    {
        /// <summary>
        /// Each limit has a matching used count, but this class does not compare them, so callers
        /// must work out the remaining capacity; for example, MaxDrawings 10 and UsedDrawings 7
        /// leaves 3.
        /// </summary>
        [DataMember]
        public int MaxBuildingPolygons { get; set; }

        [DataMember]
        public int UsedBuildingPolygons { get; set; }

        [DataMember]
        public int MaxDrawings { get; set; }

        [DataMember]
        public int UsedDrawings { get;  set; }

        [DataMember]
        public bool HasElements { get; set; }

        [DataMember]
        public bool Surroundings { get; set; }
        
        /// <summary>
        /// When this key is absent from the payload, the property keeps its default of false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool LevelsAllowed { get; set; }
    }

    /// <summary>
    /// Represents a upload result (with additional id's)
    /// </summary>
    [DataContract]
    public class UploadResult
    {
        [DataMember]
        public int BuildingModelBaseID { get; set; }

        [DataMember]
        public int BuildingModelID { get; set; }

        /// <summary>
        /// Each entry pairs a drawing's external ID with the numeric ID it was given.
        /// </summary>
        [DataMember]
        public List<UploadResultDrawingInfo> Drawings { get; set; }
    }

    /// <summary>
    /// Represents a upload result (with additional id's)
    /// </summary>
    [DataContract]
    public class UploadResultDrawingInfo
    {
        [DataMember]
        public string ExternalID { get; set; }

        [DataMember]
        public int ID { get; set; }
    }
    /// <summary>
    /// Represents a validation result
    /// </summary>
    [DataContract]
    public class ValidationResult
    {
        /// <summary>
        /// The lowercase property names are what the serializer emits and expects, giving the keys
        /// errors and warnings.
        /// </summary>
        [DataMember]
        public List<string> errors { get; set; }

        [DataMember]
        public List<string> warnings { get; set; }
    }

    /// <summary>
    /// parsed version numbers
    /// </summary>
    [DataContract]
    public class VersionParser
    {
        /// <summary>
        /// Holds only the numbers after they have been split; no parsing happens in this class.
        /// </summary>
        [DataMember]
        public List<int> VersionNumbers { get; set; }
    }

    /// <summary>
    /// A simplified building info with only the requested viewmodels
    /// </summary>
    [DataContract]
    public class ViewBuilding
    {
        [DataMember]
        public int BuildingID { get; set; }

        [DataMember]
        public int BaseID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string CachePath { get; set; }

        /// <summary>
        /// When Tag is absent from the payload, it deserializes as null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Tag { get; set; }
    }

    /// <summary>
    /// A simplified building model info with only the requested viewmodels
    /// </summary>
    [DataContract]
    public class ViewBuildingModel
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int BuildingID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ExternalID { get; set; }

        [DataMember]
        public bool Surroundings { get; set; }

        [DataMember(IsRequired = false)]
        public string FileName { get; set; }

        /// <summary>
        /// Because this date is nullable, a missing or null upload date stays null, unlike the
        /// non-nullable date on the fragment.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime? UploadedDate { get; set; }

        /// <summary>
        /// Embeds the full fragment contract for the main uploaded file.
        /// </summary>
        [DataMember]
        public ViewFragment MainUpload { get; set; }
    }

    /// <summary>
    /// A simplified capture group info
    /// </summary>
    [DataContract]
    public class ViewCaptureGroup
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }
    }


    /// <summary>
    /// A simplified view of a building model fragment
    /// </summary>
    [DataContract]
    public class ViewFragment
    {
        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public string ExternalID { get; set; }

        [DataMember]
        public string GeometrySelection { get; set; }

        [DataMember]
        public string BoundingVolume { get; set; }

        [DataMember]
        public DateTime UploadedDate { get; set; }

        [DataMember]
        public bool IsMainFile { get; set; }

        [DataMember]
        public string PackagePath { get; set; }

        [DataMember]
        public string SheetName { get; set; }

        [DataMember]
        public string DrawingExternalID { get; set; }    
    }

    /// <summary>
    /// A simplified view of a drawing level
    /// </summary>
    [DataContract]
    public class ViewLevel
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string  ExternalID{ get; set; }

        /// <summary>
        /// Nullable, so a level can be sent without an elevation.
        /// </summary>
        [DataMember]
        public double? Elevation { get; set; }

        [DataMember]
        public string DefaultDrawingName { get; set; }

        [DataMember]
        public string DefaultDrawingExternalID { get; set; }

        [DataMember]
        public LevelUserTypeEnum UserType { get; set; }
    }
}
