using System;
using System.Linq;
using System.Runtime.Serialization;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Upload panel state for one box file. The defaults give the folder id -1 with the root path and
/// the default version, so an object built by the parameterless constructor describes a root-folder
/// upload.
/// </summary>
public class PluginWeb_BoxData
{
   private string _boxName = string.Empty;
   private EntityId? _masterId;
   /// <summary>
   /// -1 is the folder id that pairs with the root path; both From overloads fall back to it when
   /// the source has no folder.
   /// </summary>
   private EntityId? _folderId = (EntityId)(-1L);
   private string _path = Resources.STRING_ROOT_PATH;
   private string _version = Resources.STRING_DEFAULT_VERSION;
   private bool _statusCodeRequired;
   private EntityId? _selectedStatusId;
   private BoxPropertyDropdown _statusDropdown;

   /// <summary>
   /// The name of the box file that is one of the properties required to define it.
   /// </summary>
   [DataMember(IsRequired = false)]
   public string BoxName
   {
      get => this._boxName;
      set => this._boxName = value;
   }

   /// <summary>
   /// The file id for the box that is one of the properties required to define it.
   /// </summary>
   public EntityId? MasterId
   {
      get => this._masterId;
      set => this._masterId = value;
   }

   /// <summary>
   /// The folder id for that box file that is one of the properties required to
   /// define it.
   /// </summary>
   public EntityId? FolderId
   {
      get => this._folderId;
      set => this._folderId = value;
   }

   /// <summary>
   /// The folder path where the box file is uploaded in the build server, one
   /// of the properties required to define it.
   /// </summary>
   public string Path
   {
      get => this._path;
      set => this._path = value;
   }

   /// <summary>
   /// The folder version for that box file that is one of the properties
   /// required to define it.
   /// </summary>
   public string Version
   {
      get => this._version;
      set => this._version = value;
   }

   /// <summary>
   /// The flag that describes if status code is required.
   /// </summary>
   public bool StatusCodeRequired
   {
      get => this._statusCodeRequired;
      set => this._statusCodeRequired = value;
   }

   /// <summary>
   /// Current selected StatusId, null type if there is nothing selected by user.
   /// </summary>
   public EntityId? SelectedStatusId
   {
      get => this._selectedStatusId;
      set => this._selectedStatusId = value;
   }

   /// <summary>
   /// Available StatusCodes.
   /// </summary>
   public BoxPropertyDropdown StatusDropdown
   {
      get => this._statusDropdown;
      set => this._statusDropdown = value;
   }

   public PluginWeb_BoxData()
   {
   }

   /// <summary>
   /// The path is chosen from the source FolderId, so a null FolderId still goes through
   /// FolderPath(), while FolderId itself becomes -1.
   /// </summary>
   public static PluginWeb_BoxData From(BoxFile boxFile)
   {
      PluginWeb_BoxData pluginWeb_BoxData = new PluginWeb_BoxData
      {
         BoxName = boxFile.Name() ?? string.Empty,
         FolderId = boxFile.FolderId ?? (EntityId)(-1L),
         Path = (long?)boxFile.FolderId == -1L ? Resources.STRING_ROOT_PATH : boxFile.FolderPath(),
         MasterId = boxFile.FileId(),
         Version = boxFile.Version(),
         SelectedStatusId = boxFile.GuidStatusCode(),
         StatusCodeRequired = boxFile.IsStatusCodeRequired(),
         StatusDropdown = boxFile.StatusCodes()
      };

      return pluginWeb_BoxData;
   }

   /// <summary>
   /// Builds from file info plus its entry collection. Either argument may be null: the name then
   /// falls back to empty, the folder id to -1 and the required flag to false.
   /// </summary>
   public static PluginWeb_BoxData From(BoxFileInfo boxFile, IEntryCollection boxData)
   {
      // The status group is the property group whose status equals -988. With no such group, the
      // selected code is the first one whose own status is null.
      IPropertyGroup statusGroup = boxData?
         .GetPropertyGroups()?
         .FirstOrDefault(w => (long?)w?.GetStatus() == -988L);

      IDatedItem selectedStatusCode = boxFile?
         .StatusCodes()?
         .FirstOrDefault(w => (long?)w?.GetStatus() == (long?)statusGroup?.GetStatus());

      return new PluginWeb_BoxData
      {
         BoxName = boxFile?.Name ?? string.Empty,
         FolderId = (EntityId)(boxFile?.Id() ?? -1L),
         Path = boxFile != null && boxFile.Id() == -1L ? Resources.STRING_ROOT_PATH : boxFile?.FolderPath(),
         MasterId = boxFile?.FileId(),
         Version = boxFile?.VersionString(),
         SelectedStatusId = EntityId.TryParse(selectedStatusCode?.GetPair()?.Key, out EntityId statusId) ? statusId : null,
         StatusCodeRequired = boxData?.HasChanges() ?? false,
         StatusDropdown = KeyHelpers.BuildDropdown(statusGroup, selectedStatusCode)
      };
   }
}
