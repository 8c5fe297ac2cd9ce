/*
 * Holds one location image: raw bytes in Data with its type, file name, string key–value metadata
 * and a binary-store GUID.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad {
    public class PostLocationImage {
        public List<KeyValueStringString> Metadata { get; set; }
        public byte[] Data { get; set; }
        public LocationImageType Type { get; set; }
        public string FileName { get; set; }
        public string BinaryStoreGuid { get; set; }
    }
}
