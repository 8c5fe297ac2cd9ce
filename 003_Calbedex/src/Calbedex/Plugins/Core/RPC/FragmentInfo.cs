/*
 * Describes one fragment file: its ID and raw bytes, geometry selection and bounding volume
 * strings, room and polygon counts, and a main-file flag.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class FragmentInfo
    {
        public string FileID { get; set; }

        public byte[] FileData { get; set; }

        public string GeometrySelection { get; set; }

        public string BoundingVolume { get; set; }

        public int RoomCount { get; set; }

        public int PolygonCount { get; set; }

        public bool IsMainFile { get; set; }

        /// <summary>
        /// These last three members are marked not required for serialization; when unset they keep
        /// their defaults of zero or null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public int GrossPolygonCount { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string PayloadGuid { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public DrawingInfo Drawing { get; set; }
    }
}
