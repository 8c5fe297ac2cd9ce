using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Matches ApplicationTypeEnum from 0 to 5 but has no value 666.
    /// </summary>
    [DataContract]
    public enum ViewSiteApplicationTypeEnum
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
        CalbedexFreeBIM = 5
    }
}
