/*
 * Carries the settings of a processed point cloud: format version, point count, integer mode and
 * method codes, bounding box, global offset, step and layer count.
 */
using System;

namespace BimServer.Rendering.PointClouds.Contracts
{
    class PointCloudProcessingData
    {
        /// <summary>
        /// Public fields make X, Y and Z part of the serialized form.
        /// </summary>
        [Serializable]
        public class SerializableVec3
        {
            /// <summary>
            /// Builds a Vector33 from the three stored coordinates.
            /// </summary>
            public Vector33 ToDouble3()
            {
                return new Vector33(X, Y, Z);
            }
            public double X, Y, Z;
        }

        public int FileFormatVersion { get; set; }
        /// <summary>
        /// Unsigned 64-bit, so the count cannot be negative.
        /// </summary>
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
    }
}
