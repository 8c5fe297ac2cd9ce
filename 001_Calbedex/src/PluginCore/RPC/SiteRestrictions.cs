/*
 * Carries per-site limits and current usage as plain mutable properties: paired max and used
 * counters for building polygons and drawings, plus three flags. The class never compares used
 * against max itself, so any limit check is left to the code that reads these values.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
  public class SiteRestrictions
  {
    private int maxBuildingPolygons;
    private int usedBuildingPolygons;
    private int maxDrawings;
    private int usedDrawings;
    private bool hasElements;
    private bool surroundings;
    private bool levelsAllowed;

    public int MaxBuildingPolygons
    {
      get => this.maxBuildingPolygons;
      set => this.maxBuildingPolygons = value;
    }

    public int UsedBuildingPolygons
    {
      get => this.usedBuildingPolygons;
      set => this.usedBuildingPolygons = value;
    }

    public int MaxDrawings
    {
      get => this.maxDrawings;
      set => this.maxDrawings = value;
    }

    public int UsedDrawings
    {
      get => this.usedDrawings;
      set => this.usedDrawings = value;
    }

    public bool HasElements
    {
      get => this.hasElements;
      set => this.hasElements = value;
    }

    public bool Surroundings
    {
      get => this.surroundings;
      set => this.surroundings = value;
    }

    /// <summary>
    /// The only member here marked with DataMember(IsRequired = false), which declares it optional
    /// in serialized data.
    /// </summary>
    [DataMember(IsRequired = false)]
    public bool LevelsAllowed
    {
      get => this.levelsAllowed;
      set => this.levelsAllowed = value;
    }
  }
}
