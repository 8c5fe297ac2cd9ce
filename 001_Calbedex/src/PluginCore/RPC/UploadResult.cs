/*
 * Holds the result of an upload: a base ID and a model ID as integers, plus a list that pairs each
 * drawing's external ID with its assigned ID.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
  public class UploadResult
  {
    private int buildingModelBaseId;
    private int buildingModelId;
    /// <summary>
    /// Has no initializer, so Drawings returns null until a list is assigned.
    /// </summary>
    private List<UploadResultDrawingInfo> drawings;

    public int BuildingModelBaseID
    {
      get => this.buildingModelBaseId;
      set => this.buildingModelBaseId = value;
    }

    public int BuildingModelID
    {
      get => this.buildingModelId;
      set => this.buildingModelId = value;
    }

    public List<UploadResultDrawingInfo> Drawings
    {
      get => this.drawings;
      set => this.drawings = value;
    }
  }
}
