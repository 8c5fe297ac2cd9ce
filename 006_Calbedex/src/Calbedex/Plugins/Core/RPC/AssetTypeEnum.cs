/*
 * Asset kinds for RPC exchange. Numbering starts at 1, so a default 0 has no named member.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum AssetTypeEnum
    {
        [EnumMember]
        Document = 1,
        [EnumMember]
        Drawing = 2,
        [EnumMember]
        Model = 3,
        [EnumMember]
        Building = 4,
        [EnumMember]
        Area = 5,
    }
}
