/*
 * Holds one snapshot image as raw bytes, together with its graphics format, file name, a store key
 * and key-value metadata, with no behavior.
 */
namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
	using Calbedex.Plugins.Core.Client.Shared.Models;
	using System.Collections.Generic;

	public class PostLocationImage
    {
        public List<KeyValueStringString> Metadata { get; set; }
        public byte[] Data { get; set; }
        public GraphicsFormat Type { get; set; }

        public string FileName { get; set; }

        public string BinaryStoreGuid { get; set; }
    }
}
