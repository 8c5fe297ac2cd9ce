/*
 * Image bytes with key-value metadata, a file name and a binary store GUID string.
 */
using System.Collections.Generic;

namespace PluginCore.RPC.Models
{
    public class LocationImage
    {
        public List<KeyValueShared> Metadata;
        public byte[] Data;
        public string FileName;
        public string BinaryStoreGuid;
    }
}
