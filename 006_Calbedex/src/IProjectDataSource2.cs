/*
 * Read-only source of project data: model, local and data files, disciplines, buildings, phases
 * and flags, plus per-file properties, thumbnails and paths, and settings looked up by section and
 * key.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Models;

public interface IProjectDataSource2
{
    List<ModelFile> GetModelFiles();
    List<Discipline> GetDisciplines();
    List<LocalFile> GetLocalFiles();
    List<Building> GetBuildings();
    List<Phase> GetPhases();
    List<PluginFlagData> GetFlags();
    string GetProjectName();
    List<string> GetFileNames();
    string GetSetting(string section, string key);
    Dictionary<string, string> GetProperties(string file);
    byte[] GetThumbnail(string file);
    /// <summary>
    /// Takes a list of names and returns the model files for them.
    /// </summary>
    List<ModelFile> GetModelFilesByName(List<string> names);
    string GetFilePath(string file);
    Dictionary<Plugin_AbstractData, string> GetDataFiles();
}
