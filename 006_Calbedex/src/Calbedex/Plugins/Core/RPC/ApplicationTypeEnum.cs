/*
 * Application kinds exchanged over the RPC layer. With DataContract serialization each EnumMember
 * is written by name, so renaming a member changes the value on the wire.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum ApplicationTypeEnum
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        CalbedexQA = 1,
        [EnumMember]
        CalbedexBV = 2,
        [EnumMember]
        CalbedexFM = 3,
        [EnumMember]
        CalbedexBP = 4,
        [EnumMember]
        CalbedexFreeBIM = 5,
        [EnumMember]
        PureBIM = 666,
    }
}
