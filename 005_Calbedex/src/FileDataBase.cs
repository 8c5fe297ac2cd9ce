using System;
using System.Collections.Generic;
using System.ComponentModel;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

public interface FileDataBase
{
    string NativeCadName { get; }

    string Title { get; }

    string FileName { get; }

    string NativeFileGuid { get; }

    PluginWeb_Property GetPropertyIfExists(EntityId id);
}
