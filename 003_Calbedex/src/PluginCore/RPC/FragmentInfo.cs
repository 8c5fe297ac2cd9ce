/*
 * Describes one exported file fragment: its ID, raw bytes, geometry selection and bounding volume
 * text, room and polygon counts, and whether it is the main file.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC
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
        /// The last three members are marked IsRequired = false, so serialized data may omit them.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int GrossPolygonCount { get; set; }
        [DataMember(IsRequired = false)]
        public string PayloadGuid { get; set; }
        [DataMember(IsRequired = false)]
        public DrawingInfo Drawing { get; set; }
    }
}
