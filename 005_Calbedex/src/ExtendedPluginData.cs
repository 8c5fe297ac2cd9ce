using System;
using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

public sealed class ExtendedPluginData : Plugin_AbstractData
{
    public bool IsEnabled;
    public bool IsReadOnly;
}
