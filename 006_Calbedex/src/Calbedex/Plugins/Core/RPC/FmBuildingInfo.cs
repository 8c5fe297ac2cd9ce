/*
 * Holds one building's text details and two integer IDs as pass-through properties with no
 * validation.
 */
namespace Calbedex.Plugins.Core.RPC
{
  public class FmBuildingInfo
  {
    private string location;
    private string estate;
    private string name;
    private string address;
    /// <summary>
    /// MasterId is a plain int, so an unset value reads as 0.
    /// </summary>
    private int masterId;
    /// <summary>
    /// This is nullable, so a building without this ID carries null rather than 0.
    /// </summary>
    private int? bimBuildingBaseId;

    public string Location
    {
      get => this.location;
      set => this.location = value;
    }

    public string Estate
    {
      get => this.estate;
      set => this.estate = value;
    }

    public string Name
    {
      get => this.name;
      set => this.name = value;
    }

    public string Address
    {
      get => this.address;
      set => this.address = value;
    }

    public int MasterId
    {
      get => this.masterId;
      set => this.masterId = value;
    }

    public int? BimBuildingBaseId
    {
      get => this.bimBuildingBaseId;
      set => this.bimBuildingBaseId = value;
    }
  }
}
