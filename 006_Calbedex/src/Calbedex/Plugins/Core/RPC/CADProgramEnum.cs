/*
 * Supported CAD host programs, numbered 1 to 4, with no member for 0.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum CADProgramEnum
    {
        [EnumMember]
        Revit = 1,
        [EnumMember]
        ArchiCAD = 2,
        [EnumMember]
        Navisworks = 3,
        [EnumMember]
        Tekla = 4,
    }
}
