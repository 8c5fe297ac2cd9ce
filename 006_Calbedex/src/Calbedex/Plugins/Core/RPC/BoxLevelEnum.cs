/*
 * Serializable level tiers numbered 1 to 5. An unset field holds 0, which matches none of them.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum BoxLevelEnum
    {
        [EnumMember]
        None = 1,
        [EnumMember]
        Linked = 2,
        [EnumMember]
        Light = 3,
        [EnumMember]
        Standard = 4,
        [EnumMember]
        Pro = 5,
    }
}
