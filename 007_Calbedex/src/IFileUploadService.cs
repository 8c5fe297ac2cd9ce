/// <summary>
/// Uploads a whole file, or one chunk at an offset within totalLength under an upload id.
/// </summary>
public interface IFileUploadService
{
    void UploadFile(byte[] data, string fileName, string folder, string contentType);

    void UploadChunk(byte[] data, string fileName, string folder, long offset, long totalLength, string uploadId);
}
