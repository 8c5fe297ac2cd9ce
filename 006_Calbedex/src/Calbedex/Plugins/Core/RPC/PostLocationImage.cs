using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// One image to post against a location. Data holds the encoded bytes; FileName and Type
    /// describe them.
    /// </summary>
    public class PostLocationImage
    {
        List<KeyValueShared> metadata;
        byte[] data;
        LocationImageTypeEnum type;
        string fileName;
        string binaryStoreGuid;
        /// <summary>
        /// List of metadata to store on the image
        /// </summary>
        public List<KeyValueShared> Metadata
        {
            get => metadata;
            set => metadata = value;
        }

        /// <summary>
        /// image data, either jpeg or png
        /// </summary>
        public byte[] Data
        {
            get => data;
            set => data = value;
        }

        /// <summary>
        /// Type of image (Thumb or Full)
        /// </summary>
        public LocationImageTypeEnum Type
        {
            get => type;
            set => type = value;
        }

        /// <summary>
        /// file name
        /// </summary>
        public string FileName
        {
            get => fileName;
            set => fileName = value;
        }

        /// <summary>
        /// binary store if uploaded earlier
        /// </summary>
        [DataMember(IsRequired = false)]
        public string BinaryStoreGuid
        {
            get => binaryStoreGuid;
            set => binaryStoreGuid = value;
        }
    }
}
