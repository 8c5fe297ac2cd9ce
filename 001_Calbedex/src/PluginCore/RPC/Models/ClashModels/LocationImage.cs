/*
 * Image attached to a location: raw bytes, key-value metadata, a file name and a binary store GUID
 * string. It matches PluginCore.RPC.Models.LocationImage plus a Type field.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC.Models.ClashModels
{
    public class LocationImage
    {
        public List<KeyValueShared> Metadata;
        public byte[] Data;
        public LocationImageTypeEnum Type;
        public string FileName;
        public string BinaryStoreGuid;
    }
}
