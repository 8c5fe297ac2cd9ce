/*
 * Represents a folder node with its id, optional parent id, write permission, child folders and
 * the metadata ids required for drawings and for models. CreatePluginFolderFromBoxFolder builds a
 * node from a BoxFolder but copies no children, so Children stays empty until a caller fills it.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_Folder
    {
        private EntityId _id;
        private string _name;
        private EntityId? _parentID;
        private bool _hasWritePermission;
        /// <summary>
        /// Starts as an empty list, so a folder built by the factory has no children rather than a
        /// null list.
        /// </summary>
        private List<PluginWeb_Folder> _children = new List<PluginWeb_Folder>();
        private List<EntityId> _requiredDrawingMetaData = new List<EntityId>();
        private List<EntityId> _requiredModelMetaData = new List<EntityId>();

        public PluginWeb_Folder()
        {
        }

        public EntityId ID
        {
            get => _id;
            set => _id = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public EntityId? ParentID
        {
            get => _parentID;
            set => _parentID = value;
        }

        public bool HasWritePermission
        {
            get => _hasWritePermission;
            set => _hasWritePermission = value;
        }

        public List<PluginWeb_Folder> Children
        {
            get => _children;
            set => _children = value;
        }

        public List<EntityId> RequiredDrawingMetaData
        {
            get => _requiredDrawingMetaData;
            set => _requiredDrawingMetaData = value;
        }

        public List<EntityId> RequiredModelMetaData
        {
            get => _requiredModelMetaData;
            set => _requiredModelMetaData = value;
        }

        public static PluginWeb_Folder CreatePluginFolderFromBoxFolder(BoxFolder boxFolder)
        {
            var pluginFolder = new PluginWeb_Folder();
            pluginFolder.ID = boxFolder.Id;
            pluginFolder.Name = boxFolder.Name;
            pluginFolder.ParentID = boxFolder.ParentId;
            pluginFolder.HasWritePermission = boxFolder.HasWritePermission;
            // Null lists from the source are replaced with new empty lists so callers can iterate
            // without null checks. Non-null lists are assigned by reference, so changes made
            // through either object show in both.
            pluginFolder.RequiredDrawingMetaData = boxFolder.RequiredDrawingMetaData ?? new List<EntityId>();
            pluginFolder.RequiredModelMetaData = boxFolder.RequiredModelMetaData ?? new List<EntityId>();
            return pluginFolder;
        }
    }
}
