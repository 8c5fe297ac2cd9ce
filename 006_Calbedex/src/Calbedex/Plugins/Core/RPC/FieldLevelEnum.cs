/*
 * Field tiers. FieldLegacy is -1, below None = 0, so a default value reads as None rather than
 * legacy.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum FieldLevelEnum
    {
        [EnumMember]
        FieldLegacy = -1,
        [EnumMember]
        None = 0,
        [EnumMember]
        FieldBasic = 1,
        [EnumMember]
        FieldStandard = 2,
        [EnumMember]
        FieldPro = 3,
    }
}
