/*
 * Represents an upload target folder with its write permission, child folders and the metadata ids
 * listed as required for drawings and for models. The factory copies these from a box folder.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_Folder
    {
        public EntityId ID { get; set; }
        public string Name { get; set; }
        public EntityId? ParentID { get; set; }
        public bool HasWritePermission { get; set; }

        /// <summary>
        /// Starts empty and the factory does not fill it, so any folder tree is assembled by the
        /// caller.
        /// </summary>
        public List<PluginWeb_Folder> Children { get; set; } = new List<PluginWeb_Folder>();
        public List<EntityId> RequiredDrawingMetaData { get; set; } = new List<EntityId>();
        public List<EntityId> RequiredModelMetaData { get; set; } = new List<EntityId>();

        /// <summary>
        /// Copies id, name, parent id and permission directly from the box folder's getters.
        /// </summary>
        public static PluginWeb_Folder CreatePluginFolderFromBoxFolder(IBoxFolder boxFolder)
        {
            var pluginFolder = new PluginWeb_Folder();
            pluginFolder.ID = boxFolder.GetFolderId();
            pluginFolder.Name = boxFolder.Name;
            pluginFolder.ParentID = boxFolder.GetParentFolderId();
            pluginFolder.HasWritePermission = boxFolder.GetHasWritePermission();

            // Null lists from the box folder become empty lists, so neither required-metadata list
            // is null after the factory runs.
            pluginFolder.RequiredDrawingMetaData = boxFolder.GetRequiredDrawingMetaData() ?? new List<EntityId>();

            pluginFolder.RequiredModelMetaData = boxFolder.GetRequiredModelMetaData() ?? new List<EntityId>();

            return pluginFolder;
        }
    }
}
