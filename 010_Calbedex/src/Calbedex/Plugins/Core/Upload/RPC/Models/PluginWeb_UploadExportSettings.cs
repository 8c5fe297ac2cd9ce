/*
 * Carries a log message and a views flag. HandleSettings writes only DisplayViews into the user
 * configuration's ShowViewsInUI setting, and LogMessage plays no part in it.
 */
using Calbedex.Plugins.Core.Config;

#nullable disable
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

internal class PluginWeb_UploadExportSettings
{
  private string _logMessage;
  private bool _displayViews;

  public string LogMessage
  {
    get => this._logMessage;
    set => this._logMessage = value;
  }

  public bool DisplayViews
  {
    get => this._displayViews;
    set => this._displayViews = value;
  }

  public void HandleSettings()
  {
    UserConfig.SetProperty<bool>(config => config.ShowViewsInUI, this.DisplayViews);
  }
}
