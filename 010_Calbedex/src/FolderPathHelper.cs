/*
 * Turns folder IDs into path strings within a PluginWeb_Folder tree. The list passed in must hold
 * exactly one root folder, or Single throws. FindFolderById searches depth-first from that root.
 * GetPathsRec climbs ParentID links and searches again from the root for each ancestor.
 * BuildPathString reverses the collected names and joins them, so C under B under A gives [C,B,A],
 * then A, B, C joined by the resolved separator.
 */
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal static class FolderPathHelper
{
    public static PluginWeb_Folder FindFolderById(PluginWeb_Folder folder, EntityId id)
    {
        PluginWeb_Folder result = null;
        // The IDs are compared as long values.
        if ((long)folder.ID == (long)id) return folder;

        foreach (var child in folder?.Children)
        {
            PluginWeb_Folder found = FindFolderById(child, id);
            if (found == null) continue;
            result = found;
            break;
        }

        return result;
    }

    public static string ResolvePathById(EntityId? folderId, List<PluginWeb_Folder> assetFolders)
    {
        // A null ID gives an empty path without searching.
        if (!folderId.HasValue) return string.Empty;

        PluginWeb_Folder calbedex_root_folder = FindFolderById(assetFolders.Single(), folderId.Value);

        if (calbedex_root_folder == null)
        {
            // An ID that is not in the tree is logged as fatal, and an empty path is returned.
            Logger.LogFatal(string.Format(StringResolver.ResolveString(194168760), folderId), null);
            return string.Empty;
        }

        return BuildPathString(calbedex_root_folder, assetFolders);
    }
    
    public static string BuildPathString(PluginWeb_Folder folder, IEnumerable<PluginWeb_Folder> assetFolders)
    {
        List<string> pathList = GetPathsRec(folder, assetFolders);
        pathList.Reverse();
        return string.Join(StringResolver.ResolveString(194125335), pathList);
    }

    private static List<string> GetPathsRec(PluginWeb_Folder folder, IEnumerable<PluginWeb_Folder> folders)
    {
        List<string> paths = new List<string>();
        paths.Add(folder.Name);
        // A folder with no ParentID is treated as the top, and this ends the recursion.
        if (folder.ParentID == null) return paths;
        var calbedex_root_folder = folders.Single();
        PluginWeb_Folder parent_folder = FindFolderById(calbedex_root_folder, folder.ParentID.Value);
        paths.AddRange(GetPathsRec(parent_folder, folders));

        return paths;
    }
}
