/// <summary>
/// Abstract mapper between a TSource and a TTarget. It builds a PluginWeb_File from the source,
/// writes a file onto the target, and sets file options from a descriptor catalog and an optional
/// folder id.
/// </summary>
internal abstract class FileMapperBase<TSource, TTarget>
{
    public abstract Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_File MapFile(TSource source);

    public abstract void ApplyMapping(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_File file, TTarget target);

    public abstract void ApplyFileOptions(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_File file, IDescriptorCatalog catalog, System.Nullable<EntityId> folderId);
}
