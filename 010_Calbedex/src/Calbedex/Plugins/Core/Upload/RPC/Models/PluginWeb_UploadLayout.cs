/*
 * Describes how an upload view is laid out: its custom columns and buttons, plus flags for the
 * splash screen, views and the view slider. All members are plain settable values.
 */
using System.Collections.Generic;

#nullable disable
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

internal class PluginWeb_UploadLayout
{
  /// <summary>
  /// Both lists start empty rather than null, so callers can add entries directly. The three flags
  /// default to false.
  /// </summary>
  private List<PluginWeb_CustomColumn> _customColumns = new List<PluginWeb_CustomColumn>();
  private List<PluginWeb_CustomButton> _customButtons = new List<PluginWeb_CustomButton>();
  private bool _showSplashScreen;
  /// <summary>
  /// This flag is separate from DisplayViews in PluginWeb_UploadExportSettings. Nothing here copies
  /// one to the other.
  /// </summary>
  private bool _displayViews;
  private bool _displayViewSlider;

  public List<PluginWeb_CustomColumn> CustomColumns
  {
    get => this._customColumns;
    set => this._customColumns = value;
  }

  public List<PluginWeb_CustomButton> CustomButtons
  {
    get => this._customButtons;
    set => this._customButtons = value;
  }

  public bool ShowSplashScreen
  {
    get => this._showSplashScreen;
    set => this._showSplashScreen = value;
  }

  public bool DisplayViews
  {
    get => this._displayViews;
    set => this._displayViews = value;
  }

  public bool DisplayViewSlider
  {
    get => this._displayViewSlider;
    set => this._displayViewSlider = value;
  }
}
