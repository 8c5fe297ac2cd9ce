/*
 * Describes one file fragment: its ID, raw bytes, selection and bounding data as strings, room and
 * polygon counts, and a main-file flag.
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
		/// The last three members are marked IsRequired = false for data-contract serialization.
		/// </summary>
		[DataMember(IsRequired = false)]
		public int GrossPolygonCount { get; set; }
		[DataMember(IsRequired = false)]
		public string PayloadGuid { get; set; }
		[DataMember(IsRequired = false)]
		public DrawingInfo Drawing { get; set; }
	}
}
