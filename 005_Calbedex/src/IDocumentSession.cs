/*
 * Document session exposing upload files, metadata, project settings and notifications. TryWrite
 * stores a named value for an entity id, returns a bool result, and takes an overwrite flag.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IDocumentSession : ISessionBase, IDisposable
{
    UploadFileSet GetUploadFiles();

    UploadOptions GetMetadata();

    ProjectSettings GetProjectSettings();

    NotificationService GetNotifications();

    bool TryWrite(string name, EntityId id, object value, bool overwrite);

    void Import(List<PluginWeb_File> files);
}
