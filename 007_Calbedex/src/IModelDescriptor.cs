using System;
using System.Collections.Generic;
using System.IO;

public interface IModelDescriptor : IIdentified
{
    string GetDisplayName();
    List<ViewMode> GetSupportedViews();
    ContentKind GetContentKind();
    bool IsAvailable();
    List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueStringString> GetProperties();
}
