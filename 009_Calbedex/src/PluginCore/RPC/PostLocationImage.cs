/*
 * Carries one location image: raw bytes, a type enum, a file name and metadata pairs, with an
 * optional binary store GUID.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class PostLocationImage
    {
        /// <summary>
        /// Metadata and Data default to null until assigned.
        /// </summary>
        public List<KeyValueShared> Metadata { get; set; }

        public byte[] Data { get; set; }

        public LocationImageTypeEnum Type { get; set; }

        public string FileName { get; set; }

        [DataMember(IsRequired = false)]
        public string BinaryStoreGuid { get; set; }
    }
}
