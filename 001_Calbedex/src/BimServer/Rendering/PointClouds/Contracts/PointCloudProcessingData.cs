/*
 * Plain data contracts that describe a processed point cloud and the tree of nodes built from it.
 * PointCloudProcessingData holds header values: a format version, a point count, several integer
 * mode and method codes, bounds, a global offset, a step, a processing state and a layer count.
 * PointCloudProcessingNode links nodes into a tree through its Children array. Every property
 * reads and writes its backing field directly, with no validation and no links between values.
 */
namespace BimServer.Rendering.PointClouds.Contracts
{
    internal class PointCloudProcessingData
    {
        /// <summary>
        /// A mutable vector with public double fields. Because it is a class, Min, Max and
        /// GlobalOffset hand out the stored instance, so setting X on the object returned by Min
        /// changes the stored bound.
        /// </summary>
        public class SerializableVec3
        {
            public double X;
            public double Y;
            public double Z;

            /// <summary>
            /// Copies the current X, Y and Z into a new Vector3D on each call, so later edits to
            /// these fields don't reach a vector that was already returned.
            /// </summary>
            public Vector3D ToDouble3()
            {
                Vector3D vector = new Vector3D(X, Y, Z);
                return vector;
            }
        }

        /// <summary>
        /// Until set, the numeric fields are zero and the three vector fields are null.
        /// </summary>
        private int _fileFormatVersion;
        private ulong _numberOfPointsInPOD;
        private int _auxMode;
        private int _colorMode;
        private int _normalMode;
        private int _densityMode;
        private int _classificationMode;
        private int _classificationMethod;
        private int _segmentationMode;
        private int _segmentationMethod;
        private SerializableVec3 _min;
        private SerializableVec3 _max;

        private SerializableVec3 _globalOffset;
        private double _step;

        private int _processingState;
        private int _numberOfLayers;

        public int FileFormatVersion
        {
            get
            {
                return _fileFormatVersion;
            }
            set
            {
                _fileFormatVersion = value;
            }
        }

        /// <summary>
        /// The property name differs from its field name, but it reads and writes the same value.
        /// Being ulong, the count cannot be negative.
        /// </summary>
        public ulong NumberOfPoints
        {
            get
            {
                return _numberOfPointsInPOD;
            }
            set
            {
                _numberOfPointsInPOD = value;
            }
        }


        /// <summary>
        /// The mode and method setters accept any int. Nothing here checks a range or gives meaning
        /// to a value.
        /// </summary>
        public int AuxMode
        {
            get
            {
                return _auxMode;
            }
            set
            {
                _auxMode = value;
            }
        }

        public int ColorMode
        {
            get
            {
                return _colorMode;
            }
            set
            {
                _colorMode = value;
            }
        }

        public int NormalMode
        {
            get
            {
                return _normalMode;
            }
            set
            {
                _normalMode = value;
            }
        }

        public int DensityMode
        {
            get
            {
                return _densityMode;
            }
            set
            {
                _densityMode = value;
            }
        }

        public int ClassificationMode
        {
            get
            {
                return _classificationMode;
            }
            set
            {
                _classificationMode = value;
            }
        }

        public int ClassificationMethod
        {
            get
            {
                return _classificationMethod;
            }
            set
            {
                _classificationMethod = value;
            }
        }

        public int SegmentationMode
        {
            get
            {
                return _segmentationMode;
            }
            set
            {
                _segmentationMode = value;
            }
        }

        public int SegmentationMethod
        {
            get
            {
                return _segmentationMethod;
            }
            set
            {
                _segmentationMethod = value;
            }
        }

        /// <summary>
        /// Nothing makes any component of Min less than or equal to the same component of Max. The
        /// caller must keep the bounds ordered.
        /// </summary>
        public SerializableVec3 Min
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
            }
        }

        public SerializableVec3 Max
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
            }
        }

        /// <summary>
        /// Stored apart from Min and Max. This class never adds the offset to the bounds or
        /// subtracts it from them.
        /// </summary>
        public SerializableVec3 GlobalOffset
        {
            get
            {
                return _globalOffset;
            }
            set
            {
                _globalOffset = value;
            }
        }

        public double Step
        {
            get
            {
                return _step;
            }
            set
            {
                _step = value;
            }
        }

        public int ProcessingState
        {
            get
            {
                return _processingState;
            }
            set
            {
                _processingState = value;
            }
        }

        public int NumberOfLayers
        {
            get
            {
                return _numberOfLayers;
            }
            set
            {
                _numberOfLayers = value;
            }
        }
    }

    /// <summary>
    /// A tree node: Key names the node, ChildrenURL is kept as a string, and Layer is an int that
    /// is never checked against the parent's layer.
    /// </summary>
    internal class PointCloudProcessingNode
    {
        private string _nodeKey;
        private string _childrenURL;
        private int _layer;
        private PointCloudProcessingNode[] _children;

        public string Key
        {
            get
            {
                return _nodeKey;
            }
            set
            {
                _nodeKey = value;
            }
        }

        public string ChildrenURL
        {
            get
            {
                return _childrenURL;
            }
            set
            {
                _childrenURL = value;
            }
        }

        public int Layer
        {
            get
            {
                return _layer;
            }
            set
            {
                _layer = value;
            }
        }

        /// <summary>
        /// Returns the stored array itself, which may be null. Replacing an element in it changes
        /// this node's tree in place.
        /// </summary>
        public PointCloudProcessingNode[] Children
        {
            get
            {
                return _children;
            }
            set
            {
                _children = value;
            }
        }
    }

}
