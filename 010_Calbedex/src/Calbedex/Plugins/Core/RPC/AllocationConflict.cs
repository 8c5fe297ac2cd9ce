using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// A model id already taken by another model, as the server sends it; no file of the first commit defines
    /// it. Written for this project from its readers (010 ConflictExtensions, 005 ConflictConverter).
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
