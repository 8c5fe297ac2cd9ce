/*
 * One entry of UploadResult.Drawings, linking a string external ID to an integer ID.
 */
namespace PluginCore.RPC
{
  public class UploadResultDrawingInfo
  {
    private string externalId;
    private int id;

    public string ExternalID
    {
      get => this.externalId;
      set => this.externalId = value;
    }

    public int ID
    {
      get => this.id;
      set => this.id = value;
    }
  }
}
