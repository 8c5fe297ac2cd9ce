using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Comments.Models
{
    /// <summary>
    /// Defines an image file.
    /// </summary>
    public class PostLocationImage
    {
        /// <summary>
        /// See <see cref="Comment.Metadata"/>.
        /// </summary>
        public List<KeyValueStringString> Metadata { get; set; }

        /// <summary>
        /// Raw unencoded binary data of an actual image.
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// The image format.
        /// </summary>
        public ImageType Type { get; set; }

        /// <summary>
        /// The original file name.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// The binary store that the image is stored as an attachment.
        /// </summary>
        public string BinaryStoreGuid { get; set; }
    }
}
