/*
 * Uploads a file in fixed-size chunks, with at most four running at once. Each parallel iteration
 * reads its slice from one shared FileStream under a lock, passes non-empty slices to
 * UploadChunkWithRetry, and increments a shared completion counter. The first exception is
 * captured and stops the loop. After the loop, a completion count below the chunk count makes the
 * method throw that exception or, if none was captured, a formatted summary.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

internal static partial class ChunkedFileProcessor
{
    /// <summary>
    /// 50 MiB (50 × 1024 × 1024 bytes); the log line shows this and the file length, each divided
    /// by 1024.
    /// </summary>
    private const long ChunkSize = 52428800L;

    public static void ProcessFileInChunks(IUploader uploader, string filePath, string displayName)
    {
        var streamLock = new object();
        var errorLock = new object();
        using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
        {
            var fileLength = stream.Length;
            // The count is always one more than the number of whole chunks: a 120 MiB file gives 2
            // + 1 = 3 chunks (50, 50, 20), exactly 100 MiB also gives 3 with the last one empty,
            // and an empty file gives 1 empty chunk.
            var chunkCount = fileLength / ChunkSize + 1L;
            Logger.LogDebug(StringResolver.ResolveString(194140787) + (fileLength / 1024L).ToString() + StringResolver.ResolveString(194140703) + (ChunkSize / 1024L).ToString() + StringResolver.ResolveString(194140672), null);

            var completedChunks = 0;
            Exception error = null;
            Parallel.For(0L, chunkCount, new ParallelOptions { MaxDegreeOfParallelism = 4 }, (index, loopState) =>
            {
                try
                {
                    long offset;
                    var chunk = ReadChunk(stream, streamLock, fileLength, index, out offset);
                    // Empty chunks skip the upload but are still counted below, so the final count
                    // can match chunkCount.
                    if (chunk.Length != 0)
                    {
                        UploadChunkWithRetry(uploader, chunk, filePath, displayName, offset, fileLength);
                    }
                    Interlocked.Increment(ref completedChunks);
                }
                catch (Exception ex)
                {
                    lock (errorLock)
                    {
                        // Only the first failure is kept, because later exceptions are dropped
                        // once Stop has been called; Stop keeps new iterations from starting,
                        // though running ones finish.
                        if (!loopState.IsStopped)
                        {
                            error = ex;
                            loopState.Stop();
                        }
                    }
                }
            });

            if (completedChunks != chunkCount)
            {
                throw error ?? new Exception(string.Format(StringResolver.ResolveString(194140730),
                    StringResolver.ResolveString(194135526),
                    StringResolver.ResolveString(194135435),
                    Path.GetFileName(filePath),
                    displayName,
                    fileLength / 1024L,
                    completedChunks,
                    chunkCount));
            }
        }
    }

    private static byte[] ReadChunk(FileStream stream, object streamLock, long fileLength, long index, out long offset)
    {
        offset = ChunkSize * index;
        var remaining = fileLength - offset;
        var size = remaining > ChunkSize ? (int)ChunkSize : (int)remaining;
        if (size <= 0)
        {
            offset = fileLength;
            return new byte[0];
        }

        var buffer = new byte[size];
        lock (streamLock)
        {
            stream.Position = offset;
            var bytesRead = 0;
            // Read may return fewer bytes than asked for, so this loops until the buffer is full;
            // a return of zero means the file has shrunk.
            while (bytesRead < size)
            {
                var read = stream.Read(buffer, bytesRead, size - bytesRead);
                if (read == 0)
                {
                    throw new EndOfStreamException(string.Format(StringResolver.ResolveString(194135477), offset + bytesRead, size, bytesRead));
                }
                bytesRead += read;
            }
        }
        return buffer;
    }

    internal static bool IsAbortException(Exception exception)
    {
        return exception is ImportErrors.ImportException;
    }

    internal static bool IsTransient(Exception exception)
    {
        return exception is ImportErrors.ServiceException || exception is ImportErrors.LookupException;
    }
}
