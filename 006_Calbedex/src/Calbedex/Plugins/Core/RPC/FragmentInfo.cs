/*
 * Describes one file fragment: its ID and raw bytes, selection and bounding strings, counts, a
 * main-file flag, and optional payload and DrawingInfo data. The properties read and write their
 * fields directly, so nothing links the counts to the bytes or checks them.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
  public class FragmentInfo
  {
    private string fileId;
    /// <summary>
    /// The getter returns this same array and the setter keeps the caller's array. Changes to the
    /// array's contents are therefore seen on both sides.
    /// </summary>
    private byte[] fileData;
    private string geometrySelection;
    private string boundingVolume;
    private int roomCount;
    private int polygonCount;
    private bool isMainFile;
    private int grossPolygonCount;
    private string payloadGuid;
    private DrawingInfo drawing;

    public string FileID
    {
      get => this.fileId;
      set => this.fileId = value;
    }

    public byte[] FileData
    {
      get => this.fileData;
      set => this.fileData = value;
    }

    public string GeometrySelection
    {
      get => this.geometrySelection;
      set => this.geometrySelection = value;
    }

    public string BoundingVolume
    {
      get => boundingVolume;
      set => boundingVolume = value;
    }

    public int RoomCount
    {
      get => roomCount;
      set => roomCount = value;
    }

    public int PolygonCount
    {
      get => polygonCount;
      set => polygonCount = value;
    }

    public bool IsMainFile
    {
      get => isMainFile;
      set => isMainFile = value;
    }

    /// <summary>
    /// These last three members are marked not required. When they are left unset they read as 0
    /// and null.
    /// </summary>
    [DataMember(IsRequired = false)]
    public int GrossPolygonCount
    {
      get => grossPolygonCount;
      set => grossPolygonCount = value;
    }

    [DataMember(IsRequired = false)]
    public string PayloadGuid
    {
      get => payloadGuid;
      set => payloadGuid = value;
    }

    [DataMember(IsRequired = false)]
    public DrawingInfo Drawing
    {
      get => drawing;
      set => drawing = value;
    }
  }
}
