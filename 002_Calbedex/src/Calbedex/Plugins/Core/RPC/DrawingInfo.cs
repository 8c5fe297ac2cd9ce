/*
 * Describes one drawing with identifiers, a name and number, a mapped flag, an optional elevation
 * and scale, discipline strings, a type value and three vector members named Origin, UVec and
 * VVec. Every member is a plain field behind a getter and setter, with no checks and no computed
 * values.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC;

public class DrawingInfo
{
    private string _externalId;
    private string _name;
    private string _drawingNumber;
    /// <summary>
    /// Mapped starts false and is not tied to the other members; nothing here requires Origin, UVec
    /// or VVec to be set when it is true.
    /// </summary>
    private bool _mapped;
    /// <summary>
    /// Nullable, so an absent elevation is null rather than 0, and a real elevation of 0 stays
    /// distinguishable from no value.
    /// </summary>
    private double? _originalElevation;
    /// <summary>
    /// The vector members share references with the caller, so setting Origin and later changing
    /// that DrawingInfoVec3 changes what this object returns.
    /// </summary>
    private DrawingInfoVec3 _origin;
    private DrawingInfoVec3 _uVec;
    private DrawingInfoVec3 _vVec;
    private string _discipline;
    private string _subDiscipline;
    private DrawingTypeEnum _type;
    private double? _scale;
    private string _levelExternalId;

    public string ExternalID
    {
        get
        {
            var r = _externalId;
            return r;
        }
        set => _externalId = value;
    }

    public string LevelExternalID
    {
        get
        {
            var r = _levelExternalId;
            return r;
        }
        set => _levelExternalId = value;
    }

    public string Name
    {
        get
        {
            var r = _name;
            return r;
        }
        set => _name = value;
    }

    public string DrawingNumber
    {
        get
        {
            var r = _drawingNumber;
            return r;
        }
        set => _drawingNumber = value;
    }

    public bool Mapped
    {
        get
        {
            var r = _mapped;
            return r;
        }
        set => _mapped = value;
    }

    public double? OriginalElevation
    {
        get
        {
            var r = _originalElevation;
            return r;
        }
        set => _originalElevation = value;
    }

    public DrawingInfoVec3 Origin
    {
        get
        {
            var r = _origin;
            return r;
        }
        set => _origin = value;
    }

    public DrawingInfoVec3 UVec
    {
        get
        {
            var r = _uVec;
            return r;
        }
        set => _uVec = value;
    }

    public DrawingInfoVec3 VVec
    {
        get
        {
            var r = _vVec;
            return r;
        }
        set => _vVec = value;
    }

    public string Discipline
    {
        get
        {
            var r = _discipline;
            return r;
        }
        set => _discipline = value;
    }

    public string SubDiscipline
    {
        get
        {
            var r = _subDiscipline;
            return r;
        }
        set => _subDiscipline = value;
    }

    public DrawingTypeEnum Type
    {
        get
        {
            var r = _type;
            return r;
        }
        set => _type = value;
    }

    /// <summary>
    /// Only Scale carries DataMember with IsRequired set to false, and when no value is assigned it
    /// stays null.
    /// </summary>
    [DataMember(IsRequired = false)]
    public double? Scale
    {
        get
        {
            var r = _scale;
            return r;
        }
        set => _scale = value;
    }
}
