/*
 * Declares the upload, progress, copy and checksum contracts used to move files. IUploadHost and
 * IProgressNotifier use the same handler shapes, atv events for progress and bool events for state
 * changes, each with Add and Remove methods. IStreamCopier reports through IIntervalSink, and
 * INativeMatrix builds on IBinaryBuffer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

internal interface IUploadHost {
    void AddProgressHandler(EventHandler<atv> handler);
    void RemoveProgressHandler(EventHandler<atv> handler);
    void AddStateHandler(EventHandler<bool> handler);
    void RemoveStateHandler(EventHandler<bool> handler);
    /// <summary>
    /// resolveName and resolvePath are string-to-string callbacks that the implementation may call
    /// during the upload.
    /// </summary>
    atv StartUpload(string url, Func<string, string> resolveName, nint ownerHandle, string title, Func<string, string> resolvePath);
    void Cancel();
    NetworkCredential GetCredentials();
}

internal interface IProgressNotifier {
    void AddProgressHandler(EventHandler<atv> handler);
    void RemoveProgressHandler(EventHandler<atv> handler);
    void AddStateHandler(EventHandler<bool> handler);
    void RemoveStateHandler(EventHandler<bool> handler);
    bool IsCancelled();
    atv GetResultFor(nint handle);
    void Cancel();
}

public interface IFileUploader {
    void UploadBlob(byte[] data, string container, string name, string contentType);
    /// <summary>
    /// offset and total place each chunk within the whole; for example, a 10-byte payload sent in
    /// 4-byte chunks uses offsets 0, 4 and 8 with total 10.
    /// </summary>
    void UploadChunk(byte[] data, string container, string name, long offset, long total, string contentType);
}

internal interface IFileTransfer {
    void SendMessage(m target, string message);
    void SendMessages(m target, IEnumerable<string> messages);
    bool IsSupported(string message);
}

internal interface IStreamCopier {
    void CopyStream(Stream source, Stream target, long offset, long length, IIntervalSink progress);
}

internal interface IIntervalSink {
    void Report(long completed, long total);
}

internal interface IStreamSaver {
    void Save(Stream stream);
}

internal interface IByteSink {
    void Write(byte[] data);
}

internal interface IBinaryBuffer {
    void ReadFrom(Stream stream);
    void Reset();
    void Finish();
    byte ReadByteAt(int index);
    uint UpdateChecksum(int index, uint value, uint seed);
    uint GetChecksum();
}

internal interface INativeMatrix : IBinaryBuffer {
    void SetRegion(uint left, uint top, uint right, uint bottom);
    uint HashBlocks(uint[] blocks);
    void SetSeed(uint seed);
}
