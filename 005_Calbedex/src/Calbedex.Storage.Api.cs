/// <summary>
/// Uploads a file whole, or one chunk between start and end offsets.
/// </summary>
public interface IFileUploader
{
    void UploadFile(byte[] rawFileData, string description, string filename, string token);

    void UploadChunk(byte[] rawFileData, string token, string filename, long start, long end, string description);
}
