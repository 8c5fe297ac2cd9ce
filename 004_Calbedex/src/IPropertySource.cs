using Calbedex.Plugins.Core.Upload.RPC.Models;

public interface IPropertySource {
    string NativeCadName {
        get;
    }
    string Title {
        get;
    }
    string FileName {
        get;
    }
    string NativeFileGuid {
        get;
    }
    PluginWeb_Property GetPropertyIfExists(EntityId id);
}
