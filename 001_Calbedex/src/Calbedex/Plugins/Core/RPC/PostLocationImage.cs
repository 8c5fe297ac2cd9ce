/*
 * Packages an image for posting: its raw bytes, an image type, a file name, key/value metadata and
 * an optional binary store GUID.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class PostLocationImage
    {
        private System.Collections.Generic.List<KeyValueShared> _metadata;
        /// <summary>
        /// Holds the whole image in memory; the setter keeps the caller's array, so changing that
        /// array later also changes Data here.
        /// </summary>
        byte[] _data;
        LocationImageTypeEnum _type;
        string _fileName;
        private string _binaryStoreGuid;
        public System.Collections.Generic.List<KeyValueShared> Metadata { get { return _metadata; } set { _metadata = value; } }
        public byte[] Data { get { return _data; } set { _data = value; } }
        public LocationImageTypeEnum Type { get { return _type; } set { _type = value; } }
        public string FileName { get { return _fileName; } set { _fileName = value; } }
        /// <summary>
        /// Optional member; when a payload leaves it out it stays null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string BinaryStoreGuid { get { return _binaryStoreGuid; } set { _binaryStoreGuid = value; } }
    }
}
