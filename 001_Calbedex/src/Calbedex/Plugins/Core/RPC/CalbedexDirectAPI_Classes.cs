/*
 * Plain data shapes for the RPC layer, with auto-properties only and no logic. They cover
 * coordinate tuples, drawing placement metadata, export selections, building records and fragment
 * file payloads. Some classes nest others: FragmentInfo carries a DrawingInfo, which in turn holds
 * DrawingInfoVec3 vectors. A few properties are flagged with DataMember(IsRequired = false).
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    #region [CAD Dropdown Entry]
    public class CAD_DropdownEntry
    {
        public string Key { get; set; }
        public string DisplayValue { get; set; }
        public string Details { get; set; }

        /// <summary>
        /// Eg "ViewFragment", "ViewShard" etc
        /// </summary>
        public string Id { get; set; }
    }
    #endregion
    #region [Double Four]
    /// <summary>
    /// A class rather than a struct, so assigning an instance to another variable shares it instead
    /// of copying; every component defaults to 0 until set.
    /// </summary>
    public class DoubleFour
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double W { get; set; }
    }
    #endregion
    #region [Double Three]
    public class DoubleThree
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
    #endregion
    #region [Double Two]
    public class DoubleTwo
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
    #endregion
    #region [Drawing Export Settings]
    public class DrawingExportSettings
    {
        public ViewBuildingModel BuildingModel { get; set; }
        public List<ViewFragment> Sheets { get; set; }
        public List<ViewFragment> Views { get; set; }

        /// <summary>
        /// Flagged as not required and never initialised here, so readers must handle a null list.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<ViewRoom> Rooms { get; set; }

    }
    #endregion
    #region [Drawing Info]
    public class DrawingInfo
    {
        public string ExternalID { get; set; }
        public string LevelExternalID { get; set; }
        public string Name { get; set; }
        public string DrawingNumber { get; set; }
        public bool Mapped { get; set; }
        /// <summary>
        /// Nullable so that a missing elevation stays distinct from a real elevation of 0.
        /// </summary>
        public double? OriginalElevation { get; set; }
        /// <summary>
        /// Origin, UVec and VVec are separate reference-typed vectors; each stays null until
        /// assigned.
        /// </summary>
        public DrawingInfoVec3 Origin { get; set; }
        public DrawingInfoVec3 UVec { get; set; }
        public DrawingInfoVec3 VVec { get; set; }
        public string Discipline { get; set; }
        public string SubDiscipline { get; set; }
        public DrawingTypeEnum Type { get; set; }

        /// <summary>
        /// Nullable and flagged as not required, so null means no scale was supplied.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? Scale { get; set; }
    }
    #endregion
    #region [Drawing Info Vec3]
    /// <summary>
    /// It has the same members as DoubleThree but is a distinct type, so values must be copied
    /// field by field to convert between them.
    /// </summary>
    public class DrawingInfoVec3
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
    #endregion
    #region [Drawing Model Data]
    public class DrawingModelData
    {
        public ViewBuildingModel BuildingModel { get; set; }
        public string FragmentExternalID { get; set; }
    }
    #endregion
    #region [Export Settings]
    public class ExportSettings
    {
        /// <summary>
        /// The selection IDs are non-nullable ints, so an unset selection reads as 0, not null.
        /// </summary>
        public int SelectedSiteID { get; set; }
        public int SelectedBuildingID { get; set; }
        public string SelectedBuildingName { get; set; }
        public int SelectedModelID { get; set; }
        public string SelectedModelName { get; set; }
        public string ModelConflictMessage { get; set; }
    }
    #endregion
    #region [FM Building Info]
    /// <summary>
    /// MasterId is a plain int that defaults to 0, while BimBuildingBaseId is nullable and can be
    /// absent.
    /// </summary>
    public class FmBuildingInfo
    {
        /// <summary>
        /// FM Location code. Equivalent to a Site.
        /// </summary>
        public string Location { get; set; }
        /// <summary>
        /// FM Estate code.
        /// </summary>
        public string Estate { get; set; }
        /// <summary>
        /// FM Building name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// FM Building address.
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// Master building ID from FM.
        /// </summary>
        public int MasterId { get; set; }
        /// <summary>
        /// Building base ID from FM.
        /// </summary>
        public int? BimBuildingBaseId { get; set; }
    }
    #endregion
    #region [Fragment Info]
    public class FragmentInfo
    {
        public string FileID { get; set; }
        /// <summary>
        /// The raw file bytes travel inline with the metadata; the array may be null if it is never
        /// assigned.
        /// </summary>
        public byte[] FileData { get; set; }
        public string GeometrySelection { get; set; }
        public string BoundingVolume { get; set; }
        public int RoomCount { get; set; }
        public int PolygonCount { get; set; }
        public bool IsMainFile { get; set; }

        /// <summary>
        /// Flagged as not required, and it reads 0 when not set, independently of PolygonCount.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int GrossPolygonCount { get; set; }

        [DataMember(IsRequired = false)]
        public string PayloadGuid { get; set; }

        /// <summary>
        /// Optional nested drawing metadata, null when the fragment carries none.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DrawingInfo Drawing { get; set; }
    }
    #endregion
}
