/*
 * Disposable session with open, close, flush and message-write calls. It exposes its service host,
 * writer session, item and native handle, and fills a command list passed by reference.
 */
using System;
using System.Collections.Generic;

internal interface IStreamSession : IDisposable
{
    IServiceHost GetStream();
    bool IsOpen();
    IModelSession GetWriter();
    Item GetItem();
    void Open();
    void Close();
    bool Flush();
    bool TryWrite(ServiceMessage message);
    string ReadAll();
    void Fill(ref List<ServiceCommands> commands);
    IntPtr GetHandle();
}
