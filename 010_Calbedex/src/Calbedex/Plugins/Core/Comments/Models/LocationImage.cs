using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Comments.Models
{
    internal class ClippingPlane
    {
        /// <summary>
        /// A point and a direction, both as Vector33.
        /// </summary>
        public Vector33 Location;

        public Vector33 Direction;
    }

    public class KeyValueShared
    {
        public string Key;

        public string Value;
    }

    public class LocationImage
    {
        /// <summary>
        /// Metadata travels as key and value text pairs beside the image bytes.
        /// </summary>
        public List<KeyValueShared> Metadata;

        public byte[] Data;

        public string FileName;

        public string BinaryStoreGuid;
    }
}
