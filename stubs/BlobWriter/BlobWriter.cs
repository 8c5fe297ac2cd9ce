using System;
using System.Collections.Generic;

/// <summary>
/// Stand-in, written for this project, for the file upload client (the exporter's chunk upload and
/// the upload workflow's uploader), whose code (routes, addresses) is not in the repository. Keeps in
/// memory what was sent: one entry per call (file name, file id, offset, total length, checksum,
/// byte count); empty until something is sent.
/// </summary>
public sealed class BlobWriter : IUploader
{
    public static readonly List<object[]> Sent = new List<object[]>();

    public BlobWriter(string address, TimeSpan? timeout)
    {
    }

    public void Upload(byte[] data, string fileName, string fileId, string checkSum)
    {
        UploadChunk(data, fileName, fileId, 0, data.Length, checkSum);
    }

    public void UploadChunk(byte[] data, string fileName, string fileId, long offset, long totalLength, string checkSum)
    {
        lock (Sent)
            Sent.Add(new object[] { fileName, fileId, offset, totalLength, checkSum, data.Length });
    }
}
