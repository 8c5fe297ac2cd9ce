/*
 * Export session combining client context with disposal: it exposes profile, command catalog, tool
 * state and log sink, runs commands through TryExecute, and imports files.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IExportSession : IClientContext, IDisposable {
    ItemResolver GetProfile();
    Catalog GetCommands();
    ToolState GetToolState();
    LogSink GetLogSink();
    bool TryExecute(string command, EntityId target, object argument, bool silent);
    void ImportFiles(List<PluginWeb_File> files);
}
