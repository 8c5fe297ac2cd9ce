using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// A model id already taken by another model, as the server sends it.
    /// </summary>
    [DataContract]
    public class AllocationConflict
    {
        [DataMember]
        public long ConflictingModelId { get; set; }

        [DataMember]
        public string ExternalId { get; set; }
    }
}
