/*
 * Holds one image attached to a comment location, including its raw bytes, image type, metadata
 * pairs, file name and binary store identifier. Each value sits behind a plain get/set property
 * over a private field.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Comments.Models
{
    public class PostLocationImage
    {
        private List<KeyValueStringString> _metadata;
        private byte[] _data;
        private ImageType _type;
        /// <summary>
        /// FileName and BinaryStoreGuid default to empty strings rather than null, but Metadata and
        /// Data stay null until they are set.
        /// </summary>
        private string _fileName = "";
        private string _binaryStoreGuid = "";

        public List<KeyValueStringString> Metadata { get => _metadata; set => _metadata = value; }
        public byte[] Data { get => _data; set => _data = value; }
        public ImageType Type { get => _type; set => _type = value; }
        public string FileName { get => _fileName; set => _fileName = value; }
        public string BinaryStoreGuid { get => _binaryStoreGuid; set => _binaryStoreGuid = value; }
    }
}
