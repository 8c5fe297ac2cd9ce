/*
 * Mirrors a project folder for the web side, holding its id, parent id, write permission, child
 * folders and the metadata ids that drawings and models placed in it need.
 * CreatePluginFolderFromBoxFolder builds one node from a ProjectEntry but leaves Children empty,
 * so the tree has to be assembled separately.
 */
using Calbedex.Plugins.Core.Client.Build.Models;
using System.Collections.Generic;

// ReSharper disable InconsistentNaming

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_Folder
    {
        public EntityId ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Nullable, so a folder can exist without a parent id.
        /// </summary>
        public EntityId? ParentID { get; set; }

        public bool HasWritePermission { get; set; }

        public List<PluginWeb_Folder> Children { get; set; } = new List<PluginWeb_Folder>();

        public List<EntityId> RequiredDrawingMetaData { get; set; } = new List<EntityId>();

        public List<EntityId> RequiredModelMetaData { get; set; } = new List<EntityId>();

        /// <summary>
        /// The factory replaces a null metadata list with an empty one, so callers can iterate
        /// RequiredDrawingMetaData and RequiredModelMetaData without null checks.
        /// </summary>
        public static PluginWeb_Folder CreatePluginFolderFromBoxFolder(ProjectEntry boxFolder)
        {
            return new PluginWeb_Folder
            {
                ID                       = boxFolder.FldrMasterID(),
                Name                     = boxFolder.Name,
                ParentID                 = boxFolder.FldrParentID(),
                HasWritePermission       = boxFolder.HasWriPermission(),
                RequiredDrawingMetaData  = boxFolder.FldrReqDrawingMetadata() ?? new List<EntityId>(),
                RequiredModelMetaData    = boxFolder.FldrReqModelMetadata() ?? new List<EntityId>()
            };
        }
    }
}
