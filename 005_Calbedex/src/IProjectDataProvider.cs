using System;
using System.Collections.Generic;
using System.ComponentModel;

public interface IProjectDataProvider
{
    List<SheetInfo2> GetSheets();

    List<PluginOptions> GetLayers();

    List<ModelRecord> GetViewports();

    List<DrawingInfo> GetDrawings();

    List<FileKind> GetModels();

    List<ExtendedPluginData> GetPluginData();

    string GetProjectName();

    List<string> GetNames();

    string GetValue(string section, string key);

    Dictionary<string, string> GetProperties(string name);

    byte[] GetBytes(string name);

    List<SheetInfo2> GetSheetsByName(List<string> names);

    string GetSignature(string name);

    Dictionary<Plugin_AbstractData, string> GetPluginMap();
}
