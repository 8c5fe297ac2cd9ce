/*
 * Upload folder with an optional parent id, a write permission flag, and lists of required drawing
 * and model metadata ids.
 */
using System.Collections.Generic;

internal sealed class UploadFolder
{
    public long ID;
    public long? ParentID;
    public string Name;
    public bool CanWrite;
    public List<long> RequiredDrawingMetadata;
    public List<long> RequiredModelMetadata;
}
