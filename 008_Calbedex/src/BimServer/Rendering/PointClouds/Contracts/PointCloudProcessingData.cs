/*
 * Mutable record of point cloud processing settings and results: a point count, integer mode and
 * method codes, bounding corners, a global offset, a step size, a processing state and a layer
 * count. Every property reads and writes its own backing field with no checks, so any value,
 * including negative codes, is stored exactly as given. The nested vector type holds three public
 * doubles and turns them into a Vector on request.
 */
namespace BimServer.Rendering.PointClouds.Contracts
{
    internal class PointCloudProcessingData
    {
        private int fileFormatVersion;
        /// <summary>
        /// Unsigned 64-bit, so counts above int's range fit and a negative count cannot be stored.
        /// </summary>
        private ulong numberOfPoints;
        private int auxMode;
        private int colorMode;
        private int normalMode;
        private int densityMode;

        private int classificationMode;
        private int classificationMethod;
        private int segmentationMode;
        private int segmentationMethod;

        private SerializableVec3 min;
        private SerializableVec3 max;
        private SerializableVec3 globalOffset;

        private double step;
        private int processingState;
        private int numberOfLayers;

        public int FileFormatVersion { get => this.fileFormatVersion; set => this.fileFormatVersion = value; }

        public ulong NumberOfPoints { get => this.numberOfPoints; set => this.numberOfPoints = value; }
        public int AuxMode { get => this.auxMode; set => this.auxMode = value; }
        public int ColorMode { get => this.colorMode; set => this.colorMode = value; }
        public int NormalMode { get => this.normalMode; set => this.normalMode = value; }
        public int DensityMode { get => this.densityMode; set => this.densityMode = value; }
        public int ClassificationMode { get => this.classificationMode; set => this.classificationMode = value; }
        public int ClassificationMethod { get => this.classificationMethod; set => this.classificationMethod = value; }
        public int SegmentationMode { get => this.segmentationMode; set => this.segmentationMode = value; }
        public int SegmentationMethod { get => this.segmentationMethod; set => this.segmentationMethod = value; }

        public SerializableVec3 Min { get => this.min; set => this.min = value; }
        public SerializableVec3 Max { get => this.max; set => this.max = value; }
        public SerializableVec3 GlobalOffset { get => this.globalOffset; set => this.globalOffset = value; }

        public double Step { get => this.step; set => this.step = value; }
        public int ProcessingState { get => this.processingState; set => this.processingState = value; }
        public int NumberOfLayers { get => this.numberOfLayers; set => this.numberOfLayers = value; }

        public class SerializableVec3
        {
            public double X;
            public double Y;
            public double Z;

            /// <summary>
            /// Builds a new Vector from the current X, Y and Z on each call; the doubles are passed
            /// by value, so changing the fields later does not alter a Vector already returned.
            /// </summary>
            public Vector ToDouble3()
            {
                return new Vector(this.X, this.Y, this.Z);
            }
        }
    }
}
