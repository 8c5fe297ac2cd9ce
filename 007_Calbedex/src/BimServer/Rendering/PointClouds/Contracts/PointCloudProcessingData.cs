/*
 * Stores header values for a processed point cloud: format version, point count, integer mode and
 * method settings, bounding-box corners, a global offset, a step size, processing state and layer
 * count. The nested vector type keeps coordinates as plain double fields and converts them to
 * DoubleVector3.
 */
namespace BimServer.Rendering.PointClouds.Contracts
{
    internal class PointCloudProcessingData
    {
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

        public class SerializableVec3
        {
            public double X;
            public double Y;
            public double Z;

            /// <summary>
            /// Builds a new DoubleVector3 from the current X, Y and Z on every call.
            /// </summary>
            public DoubleVector3 ToDouble3()
            {
                return new DoubleVector3(X, Y, Z);
            }
        }
        
        public int ProcessingState { get; set; }
        public int NumberOfLayers { get; set; }
    }
}
