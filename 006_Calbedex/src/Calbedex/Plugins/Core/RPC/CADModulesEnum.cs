/*
 * Plugin module kinds sent over RPC, numbered 1 to 5. A default 0 value matches no member.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum CADModulesEnum
    {
        [EnumMember]
        Comments = 1,
        [EnumMember]
        Upload = 2,
        [EnumMember]
        ClashDetection = 3,
        [EnumMember]
        ModelSelection = 4,
        [EnumMember]
        ModelValidation = 5,
    }
}
