/*
 * Plain data holder that keeps raw bytes together with a file name, an image type, metadata string
 * pairs and a store identifier string.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Client.Shared.Models.Location.Photo;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class PostLocationImage
    {
        public List<KeyValueStringString> Metadata { get; set; }

        /// <summary>
        /// Data stays null until set, and nothing here checks it against FileName or Type.
        /// </summary>
        public byte[] Data { get; set; }

        public PhotoImageType Type { get; set; }

        public string FileName { get; set; }

        public string BinaryStoreGuid { get; set; }
    }
}
