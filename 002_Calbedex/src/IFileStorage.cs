/// <summary>
/// Saves byte data under a folder and file name, either whole or as an offset and length range.
/// </summary>
public interface IFileStorage
{
    void Save(byte[] data, string folder, string fileName, string contentType);
    void SaveRange(byte[] data, string folder, string fileName, long offset, long length, string contentType);
}
