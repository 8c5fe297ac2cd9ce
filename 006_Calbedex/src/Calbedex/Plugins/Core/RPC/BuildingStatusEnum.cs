/*
 * Building states for RPC exchange, numbered 0 to 7. An unset field reads as InvalidValue, so a
 * status never received stays distinct from Empty (1).
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum BuildingStatusEnum
    {
        [EnumMember]
        InvalidValue = 0,
        [EnumMember]
        Empty = 1,
        [EnumMember]
        ProcessingModels = 2,
        [EnumMember]
        ProcessingPreview = 3,
        [EnumMember]
        AwaitingAcceptance = 4,
        [EnumMember]
        ProcessingFull = 5,
        [EnumMember]
        Failed = 6,
        [EnumMember]
        Ready = 7,
    }
}
