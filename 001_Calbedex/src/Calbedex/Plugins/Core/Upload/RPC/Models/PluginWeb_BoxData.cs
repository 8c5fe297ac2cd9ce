/*
 * Builds the upload view's description of one box file, with its name, folder, path, master id,
 * version and status choices. One factory reads an existing BoxFileModel and the other reads a
 * BoxSourceFile together with the project registry that defines its properties. Both factories map
 * a missing folder id or the value -1 to FolderId -1 and the root path from PluginJson, so callers
 * get one rule for the root folder. The status dropdown, selected status id and required flag are
 * filled here, so the view needs no further lookups.
 */
using Calbedex.Plugins.CadImplementation.Classes;
using Calbedex.Plugins.Core.Client.Build.Interfaces;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.State.Schedules.Macro;
using Calbedex.Plugins.Core.Upload.Interfaces;
using Calbedex.Plugins.Core.Upload.Models;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Web;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_BoxData
    {
        /// <summary>
        /// Stays null unless a factory or caller sets it.
        /// </summary>
        private EntityId? _masterId;

        private string _boxName = string.Empty;

        [DataMember(IsRequired = false)]
        public string BoxName
        {
            get { return _boxName; }
            set { _boxName = value; }
        }

        public EntityId? MasterId
        {
            get { return _masterId; }
            set { _masterId = value; }
        }

        /// <summary>
        /// -1 marks the root folder, and both factories pair it with the root path.
        /// </summary>
        private EntityId? _folderId = (EntityId)(-1L);

        public EntityId? FolderId
        {
            get { return _folderId; }
            set { _folderId = value; }
        }

        /// <summary>
        /// Starts as "/", and both factories replace it with either the folder's path or
        /// PluginJson's root path.
        /// </summary>
        private string _path = "/";
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Starts empty, but the factories assign the source's version directly, so it can end up
        /// null.
        /// </summary>
        private string _version = "";
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        private bool _statusCodeRequired;
        public bool StatusCodeRequired
        {
            get { return _statusCodeRequired; }
            set { _statusCodeRequired = value; }
        }

        private EntityId? _selectedStatusId;
        public EntityId? SelectedStatusId
        {
            get { return _selectedStatusId; }
            set { _selectedStatusId = value; }
        }

        private BoxPropertyDropdown _statusDropdown;
        public BoxPropertyDropdown StatusDropdown
        {
            get { return _statusDropdown; }
            set { _statusDropdown = value; }
        }

        public PluginWeb_BoxData()
        {
        }

        /// <summary>
        /// Dereferences boxFile without a null check. Example: BoxFolderID null gives FolderId -1
        /// and the root path, and BoxFolderID 42 gives FolderId 42 and BoxFolderPath.
        /// </summary>
        public static PluginWeb_BoxData From(BoxFileModel boxFile)
        {
            return new PluginWeb_BoxData()
            {
                BoxName = boxFile.BoxName ?? string.Empty,
                FolderId = boxFile.BoxFolderID ?? (EntityId)(-1L),
                Path = boxFile.BoxFolderID.HasValue && (long?)boxFile.BoxFolderID != -1L ? boxFile.BoxFolderPath : PluginJson.BoxFolderRootPath,
                MasterId = boxFile.GetMasterID(),
                Version = boxFile.Version,
                SelectedStatusId = boxFile.Status,
                StatusCodeRequired = boxFile.StatusControlRequired,
                StatusDropdown = boxFile.StatusDropdown
            };
        }

        /// <summary>
        /// Tolerates null arguments through null-conditional access, so a null boxFile yields an
        /// empty name, FolderId -1 and the root path.
        /// </summary>
        public static PluginWeb_BoxData From(BoxSourceFile boxFile, IProjectRegistry boxData)
        {
            // Finds the registry's property definition whose master id is -988, and the file's
            // status value is then matched against it.
            IProjectTree statusProperty = boxData?.Properties?.FirstOrDefault(x => (long?)x?.PropertyDefinitionMasterId == -988L);
            // Picks the file property whose master id equals that definition's id, and the status
            // value stays null when either side has no match.
            IProjectItem statusValue = boxFile?.Properties?.FirstOrDefault(x => (long?)x?.PropertyMasterId == (long?)statusProperty?.PropertyDefinitionMasterId);
            // SelectedStatusId is set only when the status value's key parses as an EntityId, and
            // it is null otherwise. StatusCodeRequired is false when the registry is null.
            return new PluginWeb_BoxData()
            {
                BoxName = boxFile?.Name ?? string.Empty,
                FolderId = (EntityId)(boxFile?.FolderId ?? -1L),
                Path = (boxFile?.FolderId ?? -1L) == -1L ? PluginJson.BoxFolderRootPath : boxFile?.FolderPath,
                MasterId = boxFile?.MasterId,
                Version = boxFile?.Version,
                SelectedStatusId = EntityId.TryParse(statusValue?.GetProperty()?.Key, out EntityId statusId) ? statusId : (EntityId?)null,
                StatusCodeRequired = boxData?.HasProjects() ?? false,
                StatusDropdown = Helpers.GetStatusDropdown(statusProperty, statusValue)
            };
        }
    }
}
