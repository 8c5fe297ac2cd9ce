/*
 * Declares internal contracts for mapping folder copies to plugin levels, reporting those mappings
 * with elevations, and uploading one chunk read from two streams with their lengths.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;
using System.IO;
using System.Text;

internal interface ILevelMappingBuilder
{
    List<PluginWeb_LevelMapping> SetLevelMapping(List<ModelCopy> folders, List<CalbedexLevel> pluginLevels);

    StringBuilder BuildLevelMappingReport(List<PluginWeb_LevelMapping> mappings, List<CalbedexLevel> levels, List<KeyValuePair<string, double>> elevations);
}

internal interface IChunkUploader
{
    void UploadChunk(Stream stream, Stream stream2, long length, long length2, UploadOptions options);
}
