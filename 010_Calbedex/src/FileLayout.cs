/*
 * Mutable holder that pairs a packed file header with its export entries, their offsets, and the
 * first and last offsets. It has no logic, so callers must keep these values consistent with each
 * other.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using FileHeader = PackedFileWriter.FileHeader;

public sealed class FileLayout
{
    private List<long> offsets;
    private long firstOffset;
    private long lastOffset;
    private List<ExportInfo> entries;
    private FileHeader header;

    public List<long> Offsets { get => offsets; set => offsets = value; }
    public long FirstOffset { get => firstOffset; set => firstOffset = value; }
    public long LastOffset { get => lastOffset; set => lastOffset = value; }
    public List<ExportInfo> Entries { get => entries; set => entries = value; }
    public FileHeader Header { get => header; set => header = value; }
}
