/*
 * Represents one folder as a tree node with its id, name, optional parent id, write permission,
 * child folders and the metadata ids required on drawings and models. The static factory copies
 * these from a box folder but leaves Children empty, so child nodes must be added after creation.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_Folder
    {
        private BuildingBaseId _id;
        private string _name;
        private BuildingBaseId? _parentId;
        private bool _hasWritePermission;
        private List<PluginWeb_Folder> _children = new List<PluginWeb_Folder>();
        /// <summary>
        /// Both required-metadata lists start empty, so a new folder has no requirements.
        /// </summary>
        private List<BuildingBaseId> _requiredDrawingMetaData = new List<BuildingBaseId>();
        private List<BuildingBaseId> _requiredModelMetaData = new List<BuildingBaseId>();

        public BuildingBaseId ID { get => _id; set => _id = value; }
        public string Name { get => _name; set => _name = value; }
        public BuildingBaseId? ParentID { get => _parentId; set => _parentId = value; }
        public bool HasWritePermission { get => _hasWritePermission; set => _hasWritePermission = value; }

        public List<PluginWeb_Folder> Children { get => _children; set => _children = value; }
        public List<BuildingBaseId> RequiredDrawingMetaData { get => _requiredDrawingMetaData; set => _requiredDrawingMetaData = value; }

        public List<BuildingBaseId> RequiredModelMetaData { get => _requiredModelMetaData; set => _requiredModelMetaData = value; }

        public static PluginWeb_Folder CreatePluginFolderFromBoxFolder(BoxFolder boxFolder)
        {
            var folder = new PluginWeb_Folder
            {
                ID = boxFolder.GetId(),
                Name = boxFolder.Name,
                ParentID = boxFolder.GetParentId(),
                HasWritePermission = boxFolder.GetHasWritePermission(),
                RequiredDrawingMetaData = boxFolder.GetRequiredDrawingMetaData() ?? new List<BuildingBaseId>(),
                RequiredModelMetaData = boxFolder.GetRequiredModelMetaData() ?? new List<BuildingBaseId>(),
            };

            return folder;
        }
    }
}
