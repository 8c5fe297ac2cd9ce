using System;
using System.IO;
using System.Threading;

/// <summary>
/// The chunk upload that ProcessFileInChunks calls, like the loop in NavisworksExporter2.chunkUUID
/// (3 attempts, 5 s apart, SHA-256 fingerprint per chunk) but with its own rules: an abort error
/// ends at once, a transient error is tried again, any other error ends the upload.
/// </summary>
internal static partial class ChunkedFileProcessor
{
    private const int MaxAttempts = 3;

    private static void UploadChunkWithRetry(IUploader uploader, byte[] chunk, string filePath, string displayName, long offset, long fileLength)
    {
        for (int attempt = 1; ; attempt++)
        {
            try
            {
                uploader.UploadChunk(chunk, Path.GetFileName(filePath), displayName, offset, fileLength, HashHelper.ComputeFingerprint(chunk));
                return;
            }
            catch (Exception ex) when (!IsAbortException(ex) && IsTransient(ex) && attempt < MaxAttempts)
            {
                Thread.Sleep(5000);
            }
        }
    }
}
