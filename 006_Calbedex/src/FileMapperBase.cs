/*
 * Abstract mapping onto PluginWeb_File: MapFile builds a file from a TSource, while ApplyPayload
 * and ApplyMetadata fill in an existing file, and baseId may be null.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal abstract class FileMapperBase<TSource, TPayload>
{
    public abstract PluginWeb_File MapFile(TSource source);
    public abstract void ApplyPayload(PluginWeb_File file, TPayload payload);
    public abstract void ApplyMetadata(PluginWeb_File file, ModelInfo info, BuildingBaseId? baseId);
}
