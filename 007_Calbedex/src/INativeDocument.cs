using System;
using System.Collections.Generic;
using System.IO;

public interface INativeDocument
{
    string NativeCadName { get; }
    string Title { get; }
    string FileName { get; }
    string NativeFileGuid { get; }
    Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Property GetPropertyIfExists(EntityId id);
}
