/*
 * Disposable document context for a plugin session that exposes options, user, project and cache,
 * sets keyed values and takes a file list.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IPluginSession : IDocumentContext, IDisposable
{
    SessionOptions GetOptions();
    SessionUser GetUser();
    SessionProject GetProject();
    SessionCache GetCache();
    /// <summary>
    /// The bool result tells the caller whether the value was set, and notify is passed through
    /// with the value.
    /// </summary>
    bool TrySetValue(string key, BuildingBaseId baseId, object value, bool notify);
    void SetFiles(List<PluginWeb_File> files);
}
