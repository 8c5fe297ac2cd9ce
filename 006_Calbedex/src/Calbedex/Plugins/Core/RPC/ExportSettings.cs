/*
 * Records the site, building and model chosen for an export, plus a conflict message string, as
 * plain mutable properties.
 */
namespace Calbedex.Plugins.Core.RPC
{
  public class ExportSettings
  {
    /// <summary>
    /// Each int ID defaults to 0 when never set, so 0 cannot be told apart from no selection.
    /// </summary>
    private int selectedSiteID;
    private int selectedBuildingID;
    /// <summary>
    /// Names are held apart from their IDs, and nothing here keeps a name in step when its ID
    /// changes.
    /// </summary>
    private string selectedBuildingName;
    private int selectedModelID;
    private string selectedModelName;
    private string modelConflictMessage;

    public int SelectedSiteID
    {
      get => this.selectedSiteID;
      set => this.selectedSiteID = value;
    }

    public int SelectedBuildingID
    {
      get => this.selectedBuildingID;
      set => this.selectedBuildingID = value;
    }

    public string SelectedBuildingName
    {
      get => this.selectedBuildingName;
      set => this.selectedBuildingName = value;
    }

    public int SelectedModelID
    {
      get => this.selectedModelID;
      set => this.selectedModelID = value;
    }

    public string SelectedModelName
    {
      get => this.selectedModelName;
      set => this.selectedModelName = value;
    }

    public string ModelConflictMessage
    {
      get => this.modelConflictMessage;
      set => this.modelConflictMessage = value;
    }
  }
}
