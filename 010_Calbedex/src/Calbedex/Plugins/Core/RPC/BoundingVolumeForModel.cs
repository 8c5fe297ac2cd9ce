using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// A model's bounding volume as the server sends it; no file of the first commit defines it. Written
    /// for this project from its readers (010 BoundingVolumeMapping, 009 BoundingVolumeExtensions).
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
