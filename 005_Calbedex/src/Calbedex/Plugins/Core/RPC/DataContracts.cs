using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC 
{
    public class DrawingExportSettings
    {
        public ViewBuildingModel BuildingModel { get; set; }

        public List<ViewFragment> Sheets { get; set; }

        public List<ViewFragment> Views { get; set; }

        /// <summary>
        /// Optional, so readers must handle a null list as well as an empty one.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<ViewRoom> Rooms { get; set; }
    }

    public class DrawingInfo
    {
        /// <summary>
        /// The drawing's External ID (Url)
        /// </summary>
        public string ExternalID { get; set; }

        /// <summary>
        /// The drawing's Level's External ID (Url)
        /// </summary>
        public string LevelExternalID { get; set; }

        /// <summary>
        /// The drawing's Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The drawing's Drawing Number
        /// </summary>
        public string DrawingNumber { get; set; }

        /// <summary>
        /// Whether the drawings' position mapping to the level is overridden or not
        /// </summary>
        public bool Mapped { get; set; }

        /// <summary>
        /// The drawings' elevation
        /// </summary>
        public double? OriginalElevation { get; set; }

        /// <summary>
        /// Location of the drawing
        /// </summary>
        public DrawingInfoVec3 Origin { get; set; }

        /// <summary>
        /// u vector of the drawing
        /// </summary>
        public DrawingInfoVec3 UVec { get; set; }

        /// <summary>
        /// v vector of the drawing
        /// </summary>
        public DrawingInfoVec3 VVec { get; set; }

        /// <summary>
        /// Discipline of the drawing
        /// </summary>
        public string Discipline { get; set; }

        /// <summary>
        /// Subdiscipline of the drawing
        /// </summary>
        public string SubDiscipline { get; set; }

        /// <summary>
        /// Type of the drawing
        /// </summary>
        public DrawingTypeEnum Type { get; set; }

        /// <summary>
        /// Scale of the drawing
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

        /// <summary>
        /// Carries text for the user when the chosen model conflicts with an existing one; null or
        /// empty means no conflict.
        /// </summary>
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
        /// Nullable because a facility building may have no linked base ID, while MasterId is
        /// always present.
        /// </summary>
        public int? BimBuildingBaseId { get; set; }
    }

    public class FragmentInfo
    {
        /// <summary>
        /// A string used to identify the fragment.
        /// </summary>
        public string FileID { get; set; }

        /// <summary>
        /// Navisworks project file, read as bytes.
        /// </summary>
        public byte[] FileData { get; set; }

        /// <summary>
        /// The selected items within the fragment, if exporting only a selection.
        /// </summary>
        public string GeometrySelection { get; set; }

        public string BoundingVolume { get; set; }

        /// <summary>
        /// How many rooms are present in the fragment.
        /// </summary>
        public int RoomCount { get; set; }

        /// <summary>
        /// The amount of polygons on the model.
        /// </summary>
        public int PolygonCount { get; set; }

        public bool IsMainFile { get; set; }

        /// <summary>
        /// Marked as not required, so a payload without it leaves the count at 0; read 0 as "not
        /// supplied" as much as "no polygons".
        /// </summary>
        [DataMember(IsRequired = false)]
        public int GrossPolygonCount { get; set; }

        /// <summary>
        /// Identifier between this fragment and its room contents.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string PayloadGuid { get; set; }

        /// <summary>
        /// Optional; stays null for fragments that carry no drawing placement.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DrawingInfo Drawing { get; set; }
    }

    /// <summary>
    /// Same shape as the other key-value types, but keyed by RPC_ID so the key stays typed.
    /// </summary>
    public class KeyValueRPC_IDString
    {
        public RPC_ID Key { get; set; }

        public string Value { get; set; }
    }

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
