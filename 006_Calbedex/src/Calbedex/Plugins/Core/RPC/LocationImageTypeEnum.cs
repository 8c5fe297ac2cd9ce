/*
 * Location image kinds. An unset field reads as Location3D, the 0 member.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum LocationImageTypeEnum
    {
        [EnumMember]
        Location3D = 0,
        [EnumMember]
        Location2DNear = 1,
        [EnumMember]
        Location2DOverview = 2,
    }
}
