using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// CalbedexBuild = 0 is also the default, so an unset Type reads as CalbedexBuild.
    /// </summary>
    [DataContract]
    public enum ProductTypeEnum
    {
        [EnumMember]
        CalbedexBuild = 0,
        [EnumMember]
        CalbedexFM = 1,
        [EnumMember]
        CalbedexApartment = 2,
    }
}
