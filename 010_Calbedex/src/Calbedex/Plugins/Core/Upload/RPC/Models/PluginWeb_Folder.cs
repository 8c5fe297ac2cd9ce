using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Folder node of a tree sent to the client; Children holds subfolders and ParentID points back up,
/// null at a root.
/// </summary>
public class PluginWeb_Folder
{
    private EntityId _id;
    private string _name = null!;
    private EntityId? _parentId;
    private bool _hasWritePermission;
    /// <summary>
    /// Lists start empty so a folder read from Box without metadata requirements serialises as
    /// empty arrays, not null.
    /// </summary>
    private List<PluginWeb_Folder> _children = [];

    // BIM
    private List<EntityId> _requiredDrawingMetaData = [];
    private List<EntityId> _requiredModelMetaData = [];

    /// <summary>
    /// The id of the folder.
    /// </summary>
    public EntityId ID
    {
        get => _id;
        set => _id = value;
    }

    /// <summary>
    /// The name of the folder.
    /// </summary>
    public string Name
    {
        get => _name;
        set => _name = value;
    }

    /// <summary>
    /// The id of the parent folder.
    /// </summary>
    public EntityId? ParentID
    {
        get => _parentId;
        set => _parentId = value;
    }

    /// <summary>
    /// Whether the current user has write permissions in the folder.
    /// </summary>
    public bool HasWritePermission
    {
        get => _hasWritePermission;
        set => _hasWritePermission = value;
    }

    /// <summary>
    /// Subfolders to this folder.
    /// </summary>
    public List<PluginWeb_Folder> Children
    {
        get => _children;
        set => _children = value;
    }

    /// <summary>
    /// Meta data IDs for metadata that should be added from the list of added metadata IDs.
    /// </summary>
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

    #region Boxy Bits

    /// <summary>
    /// Copies one Box folder without its subfolders; Children stays empty and the caller has to
    /// build the tree.
    /// </summary>
    public static PluginWeb_Folder CreatePluginFolderFromBoxFolder(BoxFolder boxFolder)
    {
        PluginWeb_Folder pluginFolder = new PluginWeb_Folder
        {
            ID = boxFolder.GetId(),
            Name = boxFolder.Name,
            ParentID = boxFolder.GetParentId(),
            HasWritePermission = boxFolder.HasWritePermission(),
            RequiredDrawingMetaData = boxFolder.GetRequiredDrawingMetaData() ?? [],
            RequiredModelMetaData = boxFolder.GetRequiredModelMetaData() ?? []
        };

        return pluginFolder;
    }

    #endregion Boxy Bits
}
