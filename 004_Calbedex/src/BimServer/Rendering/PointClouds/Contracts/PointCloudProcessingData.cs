/*
 * Holds the description of a processed point cloud: format version, point count, integer modes and
 * methods per attribute, bounds, global offset, step, processing state and layer count.
 */
namespace BimServer.Rendering.PointClouds.Contracts {

	class PointCloudProcessingData {

		public int FileFormatVersion { get; set; }

		public ulong NumberOfPoints { get; set; }

		public int AuxMode { get; set; }

		public int ColorMode { get; set; }

		public int NormalMode { get; set; }

		public int DensityMode { get; set; }

		public int ClassificationMode { get; set; }

		public int ClassificationMethod { get; set; }

		public int SegmentationMode { get; set; }

		public int SegmentationMethod { get; set; }

		public SerializableVec3 Min { get; set; }

		public SerializableVec3 Max { get; set; }

		public SerializableVec3 GlobalOffset { get; set; }

		public double Step { get; set; }

		public int ProcessingState { get; set; }

		public int NumberOfLayers { get; set; }

		public class SerializableVec3 {
			public global::System.Double X;
			public global::System.Double Y;
			public global::System.Double Z;

			public global::Double3 ToDouble3() {
				return new global::Double3(this.X, this.Y, this.Z);
			}
		}
	}
}
