/*
 * Carries one image upload: raw bytes, a type, a file name and string key/value metadata.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{

    public class PostLocationImage
    {
        public List<KeyValueShared> Metadata { get; set; }
        public byte[] Data { get; set; }
        public LocationImageTypeEnum Type { get; set; }
        public string FileName { get; set; }

        /// <summary>
        /// Flagged as not required, so input may omit it and it then stays null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string BinaryStoreGuid { get; set; }
    }
}
