/*
 * Packages a location image for posting: metadata pairs, raw bytes, image type and file name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class PostLocationImage
    {
        public List<KeyValueShared> Metadata { get; set; }
        public byte[] Data { get; set; }
        public LocationImageTypeEnum Type { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Marked IsRequired = false, so serialized data may omit this GUID.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string BinaryStoreGuid { get; set; }
    }
}
