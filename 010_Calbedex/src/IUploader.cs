public interface IUploader
{
    void Upload(byte[] data, string fileName, string fileId, string checkSum);
    /// <summary>
    /// For chunked uploads, offset plus data.Length must not exceed totalLength. The checksum lets
    /// the receiver verify the data.
    /// </summary>
    void UploadChunk(byte[] data, string fileName, string fileId, long offset, long totalLength, string checkSum);
}
