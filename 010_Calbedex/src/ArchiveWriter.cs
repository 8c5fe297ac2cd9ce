using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

/// <summary>
/// The uncompressed archive of the model writers (ModelXmlCodec names it ArchiveWriter,
/// CadExportPackage ZipWriter). Entries are collected and
/// written as one zip, stored without compression, at Flush.
/// </summary>
internal sealed class ArchiveWriter : OutputFileBase
{
    private readonly string path;
    /// <summary>
    /// Nothing touches the output until Flush. Until then only the entry name and the source path
    /// are kept.
    /// </summary>
    private readonly List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
    private readonly List<KeyValuePair<string, Stream>> streams = new List<KeyValuePair<string, Stream>>();

    public ArchiveWriter(string path, bool deleteExisting) : base(path, deleteExisting)
    {
        this.path = path;
    }

    public override void WriteFile(string filePath, string entryName)
    {
        files.Add(new KeyValuePair<string, string>(entryName, filePath));
    }

    public override void WriteStream(Stream stream, string entryName, bool leaveOpen)
    {
        // leaveOpen is not used here. The stream is held and never disposed by this class, and at
        // Flush it is read from its current position.
        streams.Add(new KeyValuePair<string, Stream>(entryName, stream));
    }

    public override void Flush()
    {
        // FileMode.Create overwrites any file already at the path.
        using (FileStream output = new FileStream(path, FileMode.Create, FileAccess.Write))
        using (ZipArchive zip = new ZipArchive(output, ZipArchiveMode.Create))
        {
            // All files are written before all streams, whatever order they were added in.
            foreach (KeyValuePair<string, string> file in files)
                using (Stream entry = zip.CreateEntry(file.Key, CompressionLevel.NoCompression).Open())
                using (FileStream source = File.OpenRead(file.Value))
                    source.CopyTo(entry);
            foreach (KeyValuePair<string, Stream> stream in streams)
                using (Stream entry = zip.CreateEntry(stream.Key, CompressionLevel.NoCompression).Open())
                    stream.Value.CopyTo(entry);
        }
    }
}
