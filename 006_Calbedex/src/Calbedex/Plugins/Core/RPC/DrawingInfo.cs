/*
 * Holds the descriptive data for one drawing: identifying strings, a mapped flag, three
 * DrawingInfoVec3 values, discipline strings, a DrawingTypeEnum and two optional numbers. Each
 * property passes straight through to its private field, with no validation and no derived values.
 * Any rule about which fields belong together must be kept by the code that fills the object.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
  public class DrawingInfo
  {
    string externalId;

    string levelExternalId;

    string name;

    string drawingNumber;

    bool mapped;

    /// <summary>
    /// This is nullable, so a missing elevation stays null instead of reading as 0.
    /// </summary>
    double? originalElevation;

    /// <summary>
    /// This is a reference type, so Origin, UVec and VVec are null until they are assigned.
    /// Assigning one shares the caller's instance rather than copying it.
    /// </summary>
    DrawingInfoVec3 origin;

    DrawingInfoVec3 uVec;

    DrawingInfoVec3 vVec;

    string discipline;

    string subDiscipline;

    DrawingTypeEnum type;

    /// <summary>
    /// This is nullable like OriginalElevation, and it is marked not required below.
    /// </summary>
    double? scale;

    public string ExternalID
    {
      get => externalId;
      set => externalId = value;
    }

    public string LevelExternalID
    {
      get => levelExternalId;
      set => levelExternalId = value;
    }

    public string Name
    {
      get => name;
      set => name = value;
    }

    public string DrawingNumber
    {
      get => drawingNumber;
      set => drawingNumber = value;
    }

    public bool Mapped
    {
      get => mapped;
      set => mapped = value;
    }

    public double? OriginalElevation
    {
      get => originalElevation;
      set => originalElevation = value;
    }

    public DrawingInfoVec3 Origin
    {
      get => origin;
      set => origin = value;
    }

    public DrawingInfoVec3 UVec
    {
      get => uVec;
      set => uVec = value;
    }

    public DrawingInfoVec3 VVec
    {
      get => vVec;
      set => vVec = value;
    }

    public string Discipline
    {
      get => discipline;
      set => discipline = value;
    }

    public string SubDiscipline
    {
      get => subDiscipline;
      set => subDiscipline = value;
    }

    public DrawingTypeEnum Type
    {
      get => type;
      set => type = value;
    }

    [DataMember(IsRequired = false)]
    public double? Scale
    {
      get => scale;
      set => scale = value;
    }
  }
}
