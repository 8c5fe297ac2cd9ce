/*
 * Describes one folder in a tree for the upload RPC layer: its id, name, optional parent, write
 * permission, child folders and the metadata ids required for drawings and models. The factory
 * builds an instance from a box folder source, copying these fields without filling Children.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_Folder
    {
        public EntityId ID
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public EntityId? ParentID
        {
            get;
            set;
        }

        public bool HasWritePermission
        {
            get;
            set;
        }

        public List<PluginWeb_Folder> Children
        {
            get;
            set;
        } = new List<PluginWeb_Folder>();

        public List<EntityId> RequiredDrawingMetaData
        {
            get;
            set;
        } = new List<EntityId>();

        public List<EntityId> RequiredModelMetaData
        {
            get;
            set;
        } = new List<EntityId>();

        public static PluginWeb_Folder CreatePluginFolderFromBoxFolder(BoxFolderSource boxFolder)
        {
            var folder = new PluginWeb_Folder();

            folder.ID = boxFolder.ID;
            folder.Name = boxFolder.Name;
            folder.ParentID = boxFolder.ParentID;
            folder.HasWritePermission = boxFolder.HasWritePermission;
            // A null requirement list from the source becomes an empty list, so callers can
            // iterate both lists without null checks.
            folder.RequiredDrawingMetaData = boxFolder.RequiredDrawingMetaData ?? new List<EntityId>();
            folder.RequiredModelMetaData = boxFolder.RequiredModelMetaData ?? new List<EntityId>();

            return folder;
        }
    }
}
