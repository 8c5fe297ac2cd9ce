/*
 * Room attribute kinds used as RPC_SystemAttribute.Type, numbered 1 to 6. An unset Type holds 0,
 * which names no member.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum RPC_SystemAttributeTypeEnum
    {
        [EnumMember]
        RoomName = 1,
        [EnumMember]
        RoomNumber = 2,
        [EnumMember]
        RoomCategory = 3,
        [EnumMember]
        RoomSubCategory = 4,
        [EnumMember]
        RoomUser = 5,
        [EnumMember]
        RoomSubUser = 6,
    }
}
