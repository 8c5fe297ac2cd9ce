using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

public interface IHostInfo
{
    string GetName();
    Calbedex.Plugins.Core.RPC.Environment GetEnvironment();
    bool IsRunning();
    bool IsEnabled();
    bool IsVisible();
    bool SetFeature(ChildItem feature, bool enabled);
    string GetVersion();
    string GetLocale();
}
