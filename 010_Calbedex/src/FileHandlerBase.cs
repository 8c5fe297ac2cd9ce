using System;
using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal abstract class FileHandlerBase<TSource, TTarget>
{
    public abstract PluginWeb_File LoadFile(TSource source);
    public abstract void SaveFile(PluginWeb_File file, TTarget target);
    /// <summary>
    /// A null entityId means the file is applied without tying it to any single entity.
    /// </summary>
    public abstract void ApplyFile(PluginWeb_File file, IEntryCollection entries, EntityId? entityId);
}
