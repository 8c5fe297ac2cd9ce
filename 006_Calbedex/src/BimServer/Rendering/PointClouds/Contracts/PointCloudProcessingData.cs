/*
 * Plain property bags describe a processed point cloud: its format version, point count,
 * integer-coded modes and methods, bounding box, global offset, step, processing state and layer
 * count. A separate type forms a tree of nodes keyed by string.
 */
namespace BimServer.Rendering.PointClouds.Contracts
{
    class PointCloudProcessingData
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
        public int ProcessingState { get; set; }
        public int NumberOfLayers { get; set; }
        
        public class SerializableVec3
        {
            public double X;
            public double Y;
            public double Z;

            /// <summary>
            /// Copies the three public fields into a new DoubleVector3.
            /// </summary>
            public DoubleVector3 ToDouble3()
            {
                return new DoubleVector3(X, Y, Z);
            }
        }
    }
    /// <summary>
    /// A node in a recursive tree, where Children nests further nodes and Layer and ChildrenURL are
    /// kept as given.
    /// </summary>
    class PointCloudProcessingNode
    {
        public string Key { get; set; }
        public string ChildrenURL { get; set; }
        public int Layer { get; set; }
        public PointCloudProcessingNode[] Children { get; set; }
    }
}
