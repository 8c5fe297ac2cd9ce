/*
 * Typed reads of plugin configuration by key as a string, bool, int or double, plus the known CAD
 * versions for a program as a read-only list.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Config;

internal interface IPluginConfigReader
{
    string GetString(PluginConfigKey key);
    bool GetBool(PluginConfigKey key);
    int GetInt(PluginConfigKey key);
    double GetDouble(PluginConfigKey key);
    IReadOnlyList<CadVersionInfo> GetVersions(CadProgram program);
}
