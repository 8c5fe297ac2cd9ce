/*
 * Builds combined local-file mapping data from local files, model files, and separate file and
 * folder mappings. SplitMappings separates combined data into a file-mapping list and a
 * folder-mapping list, and the two getters return the current list of each kind.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IFileMappingBuilder
{
    List<PluginWeb_LocalFileMappingData> BuildMappings(List<LocalFile> localFiles, List<ModelFile> modelFiles, List<FileMapping> fileMappings, List<FolderMapping> folderMappings);
    (List<FileMapping>, List<FolderMapping>) SplitMappings(List<PluginWeb_LocalFileMappingData> mappings);
    List<FileMapping> GetFileMappings();
    List<FolderMapping> GetFolderMappings();
}
