/*
 * Payload for posting a location image: raw bytes, file name, image type and key-value metadata.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class PostLocationImage
    {
        public List<KeyValueShared> Metadata { get; set; }

        public byte[] Data { get; set; }

        public LocationImageTypeEnum Type { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Marked optional in serialized input, so it may stay null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string BinaryStoreGuid { get; set; }
    }
}
