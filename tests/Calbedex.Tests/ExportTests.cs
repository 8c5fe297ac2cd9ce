using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>
/// Export job (issue 6): the chunked upload of an exported package (ChunkedFileProcessor).
/// The exporter, its handler and the package writer are not in the build yet (README).
/// </summary>
public class ExportTests
{
    private const long MiB = 1024L * 1024L;

    private sealed class RecordingUploader : IUploader
    {
        public readonly List<long> Offsets = new List<long>();
        public void Upload(byte[] data, string fileName, string fileId, string checkSum) { }
        public void UploadChunk(byte[] data, string fileName, string fileId, long offset, long totalLength, string checkSum) => Offsets.Add(offset);
    }

    private static string SparseFile(long length)
    {
        var path = Path.GetTempFileName();
        using (var stream = new FileStream(path, FileMode.Open, FileAccess.Write))
        {
            stream.SetLength(length);
        }
        return path;
    }

    [Theory]
    [InlineData(120, 0, 0, 50)]
    [InlineData(120, 2, 100, 20)]
    [InlineData(100, 1, 50, 50)]
    // The counted chunk past an exact multiple is empty and reports the file length as its offset.
    [InlineData(100, 2, 100, 0)]
    [InlineData(0, 0, 0, 0)]
    public void ChunksAreFiftyMebibytesAndTheLastTakesTheRest(long fileMiB, long index, long offsetMiB, long sizeMiB)
    {
        var path = SparseFile(fileMiB * MiB);
        try
        {
            var readChunk = typeof(ChunkedFileProcessor).GetMethod("ReadChunk", BindingFlags.NonPublic | BindingFlags.Static);
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                var args = new object[] { stream, new object(), stream.Length, index, 0L };
                var chunk = (byte[])readChunk.Invoke(null, args);
                Assert.Equal(sizeMiB * MiB, chunk.LongLength);
                Assert.Equal(offsetMiB * MiB, (long)args[4]);
            }
        }
        finally
        {
            File.Delete(path);
        }
    }

    public static IEnumerable<object[]> UploadErrors => new[]
    {
        new object[] { new ImportErrors.ImportException(), true, false },
        new object[] { new ImportErrors.ServiceException("down", null), false, true },
        new object[] { new ImportErrors.LookupException("missing"), false, true },
        new object[] { new IOException(), false, false },
    };

    [Theory]
    [MemberData(nameof(UploadErrors))]
    public void ServerRefusalsStopTheUploadAndServiceErrorsAreRetried(Exception exception, bool abort, bool transient)
    {
        Assert.Equal(abort, ChunkedFileProcessor.IsAbortException(exception));
        Assert.Equal(transient, ChunkedFileProcessor.IsTransient(exception));
    }

    [Fact]
    public void UploadStopsAtTheHiddenLogTextBeforeAnyChunkIsSent()
    {
        // Its first step logs a hidden string; without the payload StringResolver fails there.
        var path = SparseFile(1024);
        try
        {
            var uploader = new RecordingUploader();
            Assert.Throws<NullReferenceException>(() => ChunkedFileProcessor.ProcessFileInChunks(uploader, path, "model"));
            Assert.Empty(uploader.Offsets);
        }
        finally
        {
            File.Delete(path);
        }
    }
}
