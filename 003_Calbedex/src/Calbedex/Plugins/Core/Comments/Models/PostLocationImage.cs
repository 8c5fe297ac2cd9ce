using System;
using System.Collections.Generic;


namespace Calbedex.Plugins.Core.Comments.Models
{
    /// <summary>
    /// Snapshot of a comment location: raw image bytes with their format, file name and metadata.
    /// </summary>
    public class PostLocationImage
    {
        // A collection of key-value string properties associated with this image.
        public List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueStringString> Metadata { get; set; }

        // Contains the raw bytes containing the data for the image.
        public byte[] Data { get; set; }

        // The format of the image.
        public ImageKind Type { get; set; }

        // The name of the file.
        public string FileName { get; set; }
        public string BinaryStoreGuid { get; set; }
    }
}
