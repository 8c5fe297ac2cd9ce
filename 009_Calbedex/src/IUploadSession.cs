/*
 * Stream session extended with access to the upload store, uploader, queue and progress. Begin
 * starts work for a named model and returns a bool; Enqueue adds a list of web files.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IUploadSession : IStreamSession, IDisposable
{
    UploadStore GetStore();
    Uploader GetUploader();
    UploadQueue GetQueue();
    UploadProgress GetProgress();
    bool Begin(string name, BimBuildingId modelId, object state, bool force);
    void Enqueue(List<PluginWeb_File> files);
}
