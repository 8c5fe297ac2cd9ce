/*
 * Mutable holder for values describing a processed point cloud: a format version, a point count,
 * eight integer mode and method codes, min, max and global-offset vectors, a step, a processing
 * state and a layer count. Every property reads or writes its own backing field with no checks or
 * side effects, so any value, including zero or null, is stored as given. The nested
 * SerializableVec3 carries three public doubles and turns them into a Vector3 on request.
 */
namespace BimServer.Rendering.PointClouds.Contracts
{
	internal class PointCloudProcessingData
	{
		private int fileFormatVersion;

		/// <summary>
		/// Stored as ulong, so point counts above the int range fit; a fresh instance reports zero
		/// points.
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

		/// <summary>
		/// SerializableVec3 is a class, so min, max and globalOffset start as null, and Min, Max
		/// and GlobalOffset hand out the same instance, so editing its fields changes this object
		/// too.
		/// </summary>
		private PointCloudProcessingData.SerializableVec3 min;

		private PointCloudProcessingData.SerializableVec3 max;

		private PointCloudProcessingData.SerializableVec3 globalOffset;

		/// <summary>
		/// Defaults to 0.0 until assigned; nothing here rejects zero or negative values.
		/// </summary>
		private double step;

		private int processingState;

		private int numberOfLayers;

		public int FileFormatVersion
		{
			get
			{
				return this.fileFormatVersion;
			}
			set
			{
				this.fileFormatVersion = value;
			}
		}

		public ulong NumberOfPoints
		{
			get
			{
				return this.numberOfPoints;
			}
			set
			{
				this.numberOfPoints = value;
			}
		}

		public int AuxMode
		{
			get
			{
				return this.auxMode;
			}
			set
			{
				this.auxMode = value;
			}
		}

		public int ColorMode
		{
			get
			{
				return this.colorMode;
			}
			set
			{
				this.colorMode = value;
			}
		}

		public int NormalMode
		{
			get
			{
				return this.normalMode;
			}
			set
			{
				this.normalMode = value;
			}
		}

		public int DensityMode
		{
			get
			{
				return this.densityMode;
			}
			set
			{
				this.densityMode = value;
			}
		}

		public int ClassificationMode
		{
			get
			{
				return this.classificationMode;
			}
			set
			{
				this.classificationMode = value;
			}
		}

		public int ClassificationMethod
		{
			get
			{
				return this.classificationMethod;
			}
			set
			{
				this.classificationMethod = value;
			}
		}

		public int SegmentationMode
		{
			get
			{
				return this.segmentationMode;
			}
			set
			{
				this.segmentationMode = value;
			}
		}

		public int SegmentationMethod
		{
			get
			{
				return this.segmentationMethod;
			}
			set
			{
				this.segmentationMethod = value;
			}
		}

		public PointCloudProcessingData.SerializableVec3 Min
		{
			get
			{
				return this.min;
			}
			set
			{
				this.min = value;
			}
		}

		public PointCloudProcessingData.SerializableVec3 Max
		{
			get
			{
				return this.max;
			}
			set
			{
				this.max = value;
			}
		}

		public PointCloudProcessingData.SerializableVec3 GlobalOffset
		{
			get
			{
				return this.globalOffset;
			}
			set
			{
				this.globalOffset = value;
			}
		}

		public double Step
		{
			get
			{
				return this.step;
			}
			set
			{
				this.step = value;
			}
		}

		public int ProcessingState
		{
			get
			{
				return this.processingState;
			}
			set
			{
				this.processingState = value;
			}
		}

		public int NumberOfLayers
		{
			get
			{
				return this.numberOfLayers;
			}
			set
			{
				this.numberOfLayers = value;
			}
		}

		/// <summary>
		/// Mutable three-double vector whose components start at 0.0 when created with new.
		/// </summary>
		public class SerializableVec3
		{
			/// <summary>
			/// Builds a new Vector3 on each call from the current X, Y and Z, so later field
			/// changes do not reach earlier results.
			/// </summary>
			public Vector3 ToDouble3()
			{
				return new Vector3(this.X, this.Y, this.Z);
			}

			public double X;

			public double Y;

			public double Z;
		}
	}
}
