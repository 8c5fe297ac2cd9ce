/*
 * Drawing kinds with gaps in the numbering: plans and elevations are 0 to 5, Section and Detail
 * are 20 and 21, and Sheet is 30. Drawing = 0 is the default.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum DrawingTypeEnum
    {
        [EnumMember]
        Drawing = 0,
        [EnumMember]
        FloorPlan = 1,
        [EnumMember]
        CeilingPlan = 2,
        [EnumMember]
        EngineeringPlan = 3,
        [EnumMember]
        AreaPlan = 4,
        [EnumMember]
        Elevation = 5,
        [EnumMember]
        Section = 20,
        [EnumMember]
        Detail = 21,
        [EnumMember]
        Sheet = 30,
    }
}
