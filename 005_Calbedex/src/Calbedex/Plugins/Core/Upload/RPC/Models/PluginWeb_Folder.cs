/*
 * Models one node of a folder tree for upload, with its id, parent, write permission, child
 * folders and the metadata ids required for drawings and for models.
 * CreatePluginFolderFromBoxFolder copies one BoxFolderSource into a new node but leaves Children
 * empty, so building the tree is up to its callers.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Models;


namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_Folder
    {
        #region Properties (7) 

        public EntityId ID { get; set; }

        public string Name { get; set; }

        public EntityId? ParentID { get; set; }

        public bool HasWritePermission { get; set; }

        public List<PluginWeb_Folder> Children { get; set; } = new List<PluginWeb_Folder>();

        public List<EntityId> RequiredDrawingMetaData { get; set; } = new List<EntityId>();

        public List<EntityId> RequiredModelMetaData { get; set; } = new List<EntityId>();

        #endregion Properties 

        #region Constructors (1) 

        public PluginWeb_Folder()
        {

        }

        #endregion Constructors 

        #region Methods (1) 

        // Public Static Methods (1) 

        public static PluginWeb_Folder CreatePluginFolderFromBoxFolder(BoxFolderSource boxFolder)
        {
            PluginWeb_Folder pluginWeb_Folder = new PluginWeb_Folder();

            pluginWeb_Folder.ID = boxFolder.Id;
            pluginWeb_Folder.Name = boxFolder.Name;
            pluginWeb_Folder.ParentID = boxFolder.ParentId;
            pluginWeb_Folder.HasWritePermission = boxFolder.HasWritePermission;
            // Null metadata lists from the source become empty lists, so both lists can be
            // enumerated without null checks.
            pluginWeb_Folder.RequiredDrawingMetaData = boxFolder.RequiredDrawingMetadata ?? new List<EntityId>();
            pluginWeb_Folder.RequiredModelMetaData = boxFolder.RequiredModelMetadata ?? new List<EntityId>();

            return pluginWeb_Folder;
        }

        #endregion Methods 
    }
}
