/*
 * Describes one upload folder as a tree node: id, name, optional parent id, write permission,
 * child folders, and the metadata ids required for drawings and models.
 * CreatePluginFolderFromBoxFolder copies a BoxFolder's values into a new node but does not fill
 * Children, so the caller must build the tree.
 */
using System.Collections.Generic;


namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_Folder
    {
        #region Constructors

        public PluginWeb_Folder()
        {
        }

        #endregion

        #region Properties

        private BimBuildingId id;
        public BimBuildingId ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }


        private string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }


        /// <summary>
        /// Nullable, so a folder whose source gives no parent id can hold ParentID as null.
        /// </summary>
        private BimBuildingId? parentID;
        public BimBuildingId? ParentID
        {
            get
            {
                return parentID;
            }
            set
            {
                parentID = value;
            }
        }


        private bool hasWritePermission;
        public bool HasWritePermission
        {
            get
            {
                return hasWritePermission;
            }
            set
            {
                hasWritePermission = value;
            }
        }


        /// <summary>
        /// Starts empty and is not populated by the factory method; callers add children after
        /// creating each node.
        /// </summary>
        private List<PluginWeb_Folder> children = new List<PluginWeb_Folder>();
        public List<PluginWeb_Folder> Children
        {
            get
            {
                return children;
            }
            set
            {
                children = value;
            }
        }


        /// <summary>
        /// Both required-metadata lists start empty, and the factory swaps a null from the source
        /// for a new empty list. A folder built by the factory never has null here unless a caller
        /// later sets one.
        /// </summary>
        private List<BimBuildingId> requiredDrawingMetaData = new List<BimBuildingId>();
        public List<BimBuildingId> RequiredDrawingMetaData
        {
            get
            {
                return requiredDrawingMetaData;
            }
            set
            {
                requiredDrawingMetaData = value;
            }
        }


        private List<BimBuildingId> requiredModelMetaData = new List<BimBuildingId>();
        public List<BimBuildingId> RequiredModelMetaData
        {
            get
            {
                return requiredModelMetaData;
            }
            set
            {
                requiredModelMetaData = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each value comes from a BoxFolder accessor. Only the two metadata lists get a null
        /// fallback; the other values are taken as returned.
        /// </summary>
        public static PluginWeb_Folder CreatePluginFolderFromBoxFolder(BoxFolder boxFolder)
        {
            // Basic
            var pluginFolder =
                new PluginWeb_Folder
                {
                    ID = boxFolder.GetId(),
                    Name = boxFolder.Name,
                    ParentID = boxFolder.GetParentId(),
                    HasWritePermission = boxFolder.GetHasWritePermission(),
                    RequiredDrawingMetaData = boxFolder.GetRequiredDrawingMetaData() ?? new List<BimBuildingId>(),
                    RequiredModelMetaData = boxFolder.GetRequiredModelMetaData() ?? new List<BimBuildingId>()
                };

            return pluginFolder;
        }

        #endregion
    }
}
