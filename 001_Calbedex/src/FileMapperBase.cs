/*
 * Abstract mapper in which MapToFile builds a PluginWeb_File from a TSource, while ApplyMapping
 * and ApplyProject fill that file from a TMapping and from a registry plus a project id.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal abstract class FileMapperBase<TSource, TMapping>
{
    public abstract PluginWeb_File MapToFile(TSource source);
    public abstract void ApplyMapping(PluginWeb_File file, TMapping mapping);
    /// <summary>
    /// projectId is nullable, so every implementation has to handle the case where no project is
    /// given.
    /// </summary>
    public abstract void ApplyProject(PluginWeb_File file, IProjectRegistry registry, EntityId? projectId);
}
