/// <summary>
/// Reads plugin config values by PluginConfigKey as a string, bool, int or double. It also returns
/// the list of CadProgramInfo entries for a CAD program.
/// </summary>
internal interface IPluginConfigReader
{
    string GetString(Calbedex.Plugins.Core.Config.PluginConfigKey key);

    bool GetBool(Calbedex.Plugins.Core.Config.PluginConfigKey key);

    int GetInt(Calbedex.Plugins.Core.Config.PluginConfigKey key);

    double GetDouble(Calbedex.Plugins.Core.Config.PluginConfigKey key);

    System.Collections.Generic.IReadOnlyList<CadProgramInfo> GetPrograms(Calbedex.Plugins.Core.Client.Shared.Models.CadProgram program);
}
