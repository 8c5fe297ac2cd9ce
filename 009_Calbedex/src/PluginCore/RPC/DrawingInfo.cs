/*
 * Describes one drawing as a flat set of read/write properties: its own and its level's
 * identifiers, name and number, discipline and sub-discipline, a type, an optional scale and
 * elevation, and a placement given by three vectors. No property validates or derives anything,
 * and each getter returns exactly what its setter last stored.
 */
using System;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
  public class DrawingInfo
  {
    private string externalID;
    private string levelExternalID;
    private string name;
    private string drawingNumber;
    /// <summary>
    /// Value-typed fields start at their defaults when never set: Mapped is false and type is the
    /// enum's zero value. The nullable doubles start as null.
    /// </summary>
    private bool mapped;
    private double? originalElevation;
    /// <summary>
    /// Origin, UVec and VVec hold DrawingInfoVec3 references, not copies. If one instance is passed
    /// to two of them, a change made through one is visible through the other.
    /// </summary>
    private DrawingInfoVec3 origin;
    private DrawingInfoVec3 uVec;
    private DrawingInfoVec3 vVec;
    private string discipline;
    private string subDiscipline;
    private DrawingTypeEnum type;
    private double? scale;

    public string ExternalID
    {
      get
      {
        return this.externalID;
      }
      set
      {
        this.externalID = value;
      }
    }

    public string LevelExternalID
    {
      get
      {
        return this.levelExternalID;
      }
      set
      {
        this.levelExternalID = value;
      }
    }

    public string Name
    {
      get
      {
        return this.name;
      }
      set
      {
        this.name = value;
      }
    }

    public string DrawingNumber
    {
      get
      {
        return this.drawingNumber;
      }
      set
      {
        this.drawingNumber = value;
      }
    }

    public bool Mapped
    {
      get
      {
        return this.mapped;
      }
      set
      {
        this.mapped = value;
      }
    }

    public double? OriginalElevation
    {
      get
      {
        return this.originalElevation;
      }
      set
      {
        this.originalElevation = value;
      }
    }

    public DrawingInfoVec3 Origin
    {
      get
      {
        return this.origin;
      }
      set
      {
        this.origin = value;
      }
    }

    public DrawingInfoVec3 UVec
    {
      get
      {
        return this.uVec;
      }
      set
      {
        this.uVec = value;
      }
    }

    public DrawingInfoVec3 VVec
    {
      get
      {
        return this.vVec;
      }
      set
      {
        this.vVec = value;
      }
    }

    public string Discipline
    {
      get
      {
        return this.discipline;
      }
      set
      {
        this.discipline = value;
      }
    }

    public string SubDiscipline
    {
      get
      {
        return this.subDiscipline;
      }
      set
      {
        this.subDiscipline = value;
      }
    }

    public DrawingTypeEnum Type
    {
      get
      {
        return this.type;
      }
      set
      {
        this.type = value;
      }
    }

    /// <summary>
    /// Scale alone in this class carries DataMember with IsRequired = false. Null stands for no
    /// scale value.
    /// </summary>
    [DataMember(IsRequired = false)]
    public double? Scale
    {
      get
      {
        return this.scale;
      }
      set
      {
        this.scale = value;
      }
    }
  }
}
