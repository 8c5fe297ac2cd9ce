/*
 * File formats numbered 1 to 11, with no member for 0. The numbers differ from CADProgramEnum
 * (Navisworks is 7 here but 3 there), so never cast between the two.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum FileTypeEnum
    {
        [EnumMember]
        Revit = 1,
        [EnumMember]
        DWG = 2,
        [EnumMember]
        Image = 3,
        [EnumMember]
        IFC = 4,
        [EnumMember]
        Paper = 5,
        [EnumMember]
        ArchiCAD = 6,
        [EnumMember]
        Navisworks = 7,
        [EnumMember]
        Tekla = 8,
        [EnumMember]
        PropertyAddon = 9,
        [EnumMember]
        LandXML = 10,
        [EnumMember]
        CalbedexBIM = 11,
    }
}
