using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

public interface IPropertyGroup : IStatusProvider
{
    string GetTitle();
    List<DocumentKind> GetChildren();
    ParentModel GetKind();
    bool IsLocked();
    List<KeyValueStringString> GetProperties();
}
