/*
 * Repeats CADProgramEnum's names and numbers as a separate type, so a cast by value between the
 * two maps each program to the same program.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum CADServiceCommandsCADProgramEnum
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
