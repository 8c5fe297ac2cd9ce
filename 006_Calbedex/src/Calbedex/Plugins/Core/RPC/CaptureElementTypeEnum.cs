/*
 * Capture element kinds. An unset field reads as Invalid = 0, which is not a real capture type.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum CaptureElementTypeEnum
    {
        [EnumMember]
        Invalid = 0,
        [EnumMember]
        Pointcloud = 1,
        [EnumMember]
        Image360 = 2,
        [EnumMember]
        Image2D = 3,
    }
}
