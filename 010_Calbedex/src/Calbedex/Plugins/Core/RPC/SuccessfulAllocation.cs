using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// A model id the server allocated, with its external id.
    /// </summary>
    [DataContract]
    public class SuccessfulAllocation
    {
        [DataMember]
        public long ModelId { get; set; }

        [DataMember]
        public string ExternalId { get; set; }
    }
}
