/*
 * Plain RPC data carriers for drawing export, drawing placement, building lookup, fragment upload
 * and export selection, holding only auto-properties with no logic, so any check on their values
 * happens in the code that fills or reads them. DrawingExportSettings groups a building model with
 * sheet, view and room lists, and FragmentInfo can embed a DrawingInfo, which places a drawing
 * through three DrawingInfoVec3 values.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Calbedex.Plugins.Core;

namespace Calbedex.Plugins.Core.RPC
{
    public class DrawingExportSettings
    {
        public ViewBuildingModel BuildingModel { get; set; }

        public List<ViewFragment> Sheets { get; set; }

        public List<ViewFragment> Views { get; set; }

        /// <summary>
        /// Rooms is the only member of this class marked not required, so a payload may omit it,
        /// and a list that is not set stays null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<ViewRoom> Rooms { get; set; }
    }

    public class DrawingInfo
    {
        public string ExternalID { get; set; }

        public string LevelExternalID { get; set; }

        public string Name { get; set; }

        public string DrawingNumber { get; set; }

        public bool Mapped { get; set; }

        /// <summary>
        /// Nullable, so a missing elevation is a separate state from an elevation of zero.
        /// </summary>
        public double? OriginalElevation { get; set; }

        /// <summary>
        /// Origin, UVec and VVec are stored exactly as given; this class enforces no relation
        /// between the three vectors.
        /// </summary>
        public DrawingInfoVec3 Origin { get; set; }

        public DrawingInfoVec3 UVec { get; set; }

        public DrawingInfoVec3 VVec { get; set; }

        public string Discipline { get; set; }

        public string SubDiscipline { get; set; }

        public DrawingTypeEnum Type { get; set; }

        /// <summary>
        /// Optional and nullable, so readers must handle a drawing without a scale.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? Scale { get; set; }
    }

    public class DrawingInfoVec3
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }

    public class DrawingModelData
    {
        public ViewBuildingModel BuildingModel { get; set; }

        public string FragmentExternalID { get; set; }
    }

    public class ExportSettings
    {
        public int SelectedSiteID { get; set; }

        public int SelectedBuildingID { get; set; }

        public string SelectedBuildingName { get; set; }

        public int SelectedModelID { get; set; }

        public string SelectedModelName { get; set; }

        public string ModelConflictMessage { get; set; }
    }

    public class FmBuildingInfo
    {
        public string Location { get; set; }

        public string Estate { get; set; }

        public string Name { get; set; }

        public string Address { get; set; }

        public int MasterId { get; set; }

        /// <summary>
        /// Nullable, unlike MasterId, so a building can be described without a BIM base id.
        /// </summary>
        public int? BimBuildingBaseId { get; set; }
    }

    public class FragmentInfo
    {
        public string FileID { get; set; }

        public byte[] FileData { get; set; }

        public string GeometrySelection { get; set; }

        public string BoundingVolume { get; set; }

        public int RoomCount { get; set; }

        public int PolygonCount { get; set; }

        public bool IsMainFile { get; set; }

        /// <summary>
        /// An omitted optional int such as this one keeps its default of zero.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int GrossPolygonCount { get; set; }

        [DataMember(IsRequired = false)]
        public string PayloadGuid { get; set; }

        /// <summary>
        /// Null unless the fragment carries drawing data.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DrawingInfo Drawing { get; set; }
    }

    public class KeyValueRPC_IDString
    {
        public RPC_ID Key { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// Same shape as KeyValueStringString, two string properties.
    /// </summary>
    public class KeyValueShared
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }

    public class KeyValueSharedIntString
    {
        public int Key { get; set; }

        public string Value { get; set; }
    }

    public class KeyValueStringString
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
