/*
 * Builds PluginWeb_LocalFileMappingData from remote and local files and folders, splits mappings
 * back into local files and folders, and lists the local files and folders.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IFileMappingService
{
    List<PluginWeb_LocalFileMappingData> MapFiles(List<RemoteFile> remoteFiles, List<RemoteFolder> remoteFolders, List<LocalFile> localFiles, List<LocalFolder> localFolders);
    (List<LocalFile> file, List<LocalFolder> folder) SplitMappings(List<PluginWeb_LocalFileMappingData> mappings);
    List<LocalFile> GetFileList();
    List<LocalFolder> GetFolderList();
}
