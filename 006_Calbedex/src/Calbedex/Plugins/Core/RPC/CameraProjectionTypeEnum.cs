/*
 * Camera projection kinds. None = 0 is the value when nothing is set.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum CameraProjectionTypeEnum
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Perspective = 1,
        [EnumMember]
        Orthographic = 2,
    }
}
