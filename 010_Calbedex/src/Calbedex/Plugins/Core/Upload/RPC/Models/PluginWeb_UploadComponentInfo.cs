/*
 * Groups the state of one upload component: its layout, the files to upload and the names of the
 * files last uploaded. None of the three is initialized, so each stays null until it is set.
 */
using System.Collections.Generic;

#nullable disable
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

internal class PluginWeb_UploadComponentInfo
{
  private PluginWeb_UploadLayout _layout;
  private List<PluginWeb_File> _uploadFiles;
  private List<string> _lastUploadedFiles;

  public PluginWeb_UploadLayout Layout
  {
    get => this._layout;
    set => this._layout = value;
  }

  public List<PluginWeb_File> UploadFiles
  {
    get => this._uploadFiles;
    set => this._uploadFiles = value;
  }

  public List<string> LastUploadedFiles
  {
    get => this._lastUploadedFiles;
    set => this._lastUploadedFiles = value;
  }
}
