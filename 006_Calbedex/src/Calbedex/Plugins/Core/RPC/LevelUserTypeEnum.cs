/*
 * Storey kinds for RPC exchange, numbered 0 to 7 without gaps. Unknown (1) is a separate member
 * from the default Invalid (0), so the two compare unequal.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum LevelUserTypeEnum
    {
        /// <summary>Level type has not been retrieved from service</summary>
        [EnumMember]
        Invalid = 0,
        [EnumMember]
        Unknown = 1,
        [EnumMember]
        Normal = 2,
        [EnumMember]
        InsertedStorey = 3,
        [EnumMember]
        TopStorey = 4,
        [EnumMember]
        Mezzanin = 5,
        [EnumMember]
        CrawlSpace = 6,
        [EnumMember]
        Parterre = 7,
    }
}
