/*
 * Reads plugin configuration by key as a string, bool, int or double, and lists program entries
 * for a CAD program.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Config;

internal interface IPluginSettings
{
    string GetString(PluginConfigKey key);
    bool GetBool(PluginConfigKey key);
    int GetInt(PluginConfigKey key);
    double GetDouble(PluginConfigKey key);
    IReadOnlyList<ProgramInfo> GetPrograms(CadProgram program);
}
