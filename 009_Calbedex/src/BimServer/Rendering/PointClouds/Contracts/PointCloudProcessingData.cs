using System;

namespace BimServer.Rendering.PointClouds.Contracts
{
  internal class PointCloudProcessingData
  {
    public int FileFormatVersion { get; set; }
    public System.UInt64 NumberOfPoints { get; set; }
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
      /// Builds a new Vector3 from the current X, Y and Z fields, in that order.
      /// </summary>
      public Vector3 ToDouble3()
      {
        return new Vector3(this.X, this.Y, this.Z);
      }
    }
  }
}
