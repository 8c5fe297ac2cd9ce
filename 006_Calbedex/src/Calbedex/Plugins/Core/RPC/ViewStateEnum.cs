using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    [DataContract]
    public enum ViewStateEnum
    {
        /// <summary>
        /// Undefined = 0 is the default when no view state is sent.
        /// </summary>
        [EnumMember]
        Undefined = 0,
        [EnumMember]
        VS2D = 1,
        [EnumMember]
        VS2D3D = 2,
        [EnumMember]
        VS3D = 3,
        [EnumMember]
        VS3D3D = 4,
        [EnumMember]
        VS2DImage360 = 5, 
        [EnumMember]
        VSMap = 6, 
        [EnumMember]
        VSMapImage360 = 7
    }
}
