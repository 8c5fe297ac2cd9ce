/// <summary>
/// Entry properties the archive library asks the archive source for. The values are the library's
/// property ids (those of its interfaces' GUID family 23170F69-40C1-278A), since they cross the
/// native boundary.
/// </summary>
internal enum PropertyId : uint
{
    Path = 3,
    Name = 4,
    Extension = 5,
    IsDirectory = 6,
    Size = 7,
    PackedSize = 8,
    Attributes = 9,
    CreationTime = 10,
    LastAccessTime = 11,
    LastWriteTime = 12,
    IsAnti = 21
}

/// <summary>The result code the archive library reports per entry (no caller names a value).</summary>
internal enum ErrorCode
{
}

/// <summary>
/// What the archive library does with the entry it asks a stream for (ArchiveWriter2 names it
/// NodeAccessMode): Write is extraction into the stream, the library's first mode.
/// </summary>
internal enum NativeNodeKey
{
    Write = 0
}
