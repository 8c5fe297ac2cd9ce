/*
 * Abstract steps that build a PluginWeb_File from a source object, apply options to it and assign
 * a plan, with an optional building ID.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal abstract class FileUploadHandler<TSource, TOptions>
{
    public abstract PluginWeb_File CreateFile(TSource source);
    public abstract void ApplyOptions(PluginWeb_File file, TOptions options);
    public abstract void AssignPlan(PluginWeb_File file, IPlanSource planSource, BimBuildingId? buildingId);
}
