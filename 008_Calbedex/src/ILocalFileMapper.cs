/*
 * Converts between web mapping records and local file and reference lists. SplitFileMappings
 * returns, as a tuple, the same two list types that BuildFileMappings takes as its last arguments.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface ILocalFileMapper
{
    List<PluginWeb_LocalFileMappingData> BuildFileMappings(List<Folder> folders, List<Account> accounts, List<MappedFile> files, List<MappedReference> references);
    (List<MappedFile>, List<MappedReference>) SplitFileMappings(List<PluginWeb_LocalFileMappingData> mappings);
    List<MappedFile> GetMappedFiles();
    List<MappedReference> GetMappedReferences();
}
