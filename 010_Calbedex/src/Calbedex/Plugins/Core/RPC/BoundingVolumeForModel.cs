using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// A model's bounding volume as the server sends it.
    /// </summary>
    [DataContract]
    public class BoundingVolumeForModel
    {
        [DataMember]
        public long BuildingModelId { get; set; }

        [DataMember]
        public string BoundingVolume { get; set; }
    }
}
