/*
 * Describes one file fragment with an identifier, raw bytes, strings for a geometry selection and
 * a bounding volume, room and polygon counts, a main-file flag, an optional payload identifier
 * string and an attached DrawingInfo. Each member is a field behind a plain getter and setter.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC;

public class FragmentInfo
{
    private string _fileId;
    /// <summary>
    /// The array is stored and returned by reference with no copy, so writing into the bytes
    /// obtained from FileData changes this object's data.
    /// </summary>
    private byte[] _fileData;
    private string _geometrySelection;
    private string _boundingVolume;
    private int _roomCount;
    private int _polygonCount;
    private bool _isMainFile;
    /// <summary>
    /// Not tied to PolygonCount; nothing here computes one from the other or checks that either is
    /// non-negative.
    /// </summary>
    private int _grossPolygonCount;
    private string _payloadGuid;
    private DrawingInfo _drawing;

    public string FileID
    {
        get
        {
            var r = _fileId;
            return r;
        }
        set => _fileId = value;
    }

    public byte[] FileData
    {
        get
        {
            var r = _fileData;
            return r;
        }
        set => _fileData = value;
    }

    public string GeometrySelection
    {
        get
        {
            var r = _geometrySelection;
            return r;
        }
        set => _geometrySelection = value;
    }

    public string BoundingVolume
    {
        get
        {
            var r = _boundingVolume;
            return r;
        }
        set => _boundingVolume = value;
    }

    public int RoomCount
    {
        get
        {
            var r = _roomCount;
            return r;
        }
        set => _roomCount = value;
    }

    public int PolygonCount
    {
        get
        {
            var r = _polygonCount;
            return r;
        }
        set => _polygonCount = value;
    }

    public bool IsMainFile
    {
        get
        {
            var r = _isMainFile;
            return r;
        }
        set => _isMainFile = value;
    }

    /// <summary>
    /// The last three members carry DataMember with IsRequired set to false; left unassigned,
    /// GrossPolygonCount stays 0 and PayloadGuid and Drawing stay null.
    /// </summary>
    [DataMember(IsRequired = false)]
    public int GrossPolygonCount
    {
        get
        {
            var r = _grossPolygonCount;
            return r;
        }
        set => _grossPolygonCount = value;
    }

    [DataMember(IsRequired = false)]
    public string PayloadGuid
    {
        get
        {
            var r = _payloadGuid;
            return r;
        }
        set => _payloadGuid = value;
    }

    [DataMember(IsRequired = false)]
    public DrawingInfo Drawing
    {
        get
        {
            var r = _drawing;
            return r;
        }
        set => _drawing = value;
    }
}
