/*
 * Read-only naming and GUID of a CAD file, plus a per-entity property lookup.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;

public interface ICadFileInfo {
    string NativeCadName { get; }
    string Title { get; }
    string FileName { get; }
    string NativeFileGuid { get; }
    PluginWeb_Property GetPropertyIfExists(EntityId id);
}
