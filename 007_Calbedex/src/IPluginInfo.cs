using System;
using System.Collections.Generic;
using System.IO;

public interface IPluginInfo
{
    string GetTitle();
    Calbedex.Plugins.Core.RPC.Environment GetEnvironment();
    bool IsReady();
    bool IsLoaded();
    bool IsVisible();
    bool SetFeatureEnabled(PluginFeature feature, bool enabled);
    string GetIdentifier();
    string GetVersion();
}
