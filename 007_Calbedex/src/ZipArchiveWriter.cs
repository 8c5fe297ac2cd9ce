/*
 * Writes entries into a zip file opened when the writer is built and kept open for later writes.
 */
using System.IO;
using System.IO.Compression;

internal sealed class ZipArchiveWriter : AbstractZipFile
{
    private ZipArchive _archive;

    public ZipArchiveWriter(string path, bool readOnly) : base(path,readOnly)
    {
        // Open archive (create or update)
        if (!File.Exists(path))
            _archive = ZipFile.Open(path, ZipArchiveMode.Create);
        else
            _archive = ZipFile.Open(path, ZipArchiveMode.Update);
    }

    public void Finish()
    {
    }

    public override void WriteEntry(string entryPath, string entryname)
    {
        _archive.CreateEntryFromFile(entryPath, entryname, CompressionLevel.Optimal);
    }

    public override void WriteEntry(Stream entryStream, string entryName, bool compress)
    {
        var compressionLevel = compress ? CompressionLevel.Optimal : CompressionLevel.NoCompression;
        
        // The entry stream is disposed when the method returns, completing that entry before
        // another can be created.
        using var entryWriter = _archive.CreateEntry(entryName, compressionLevel).Open();
        entryStream.CopyTo(entryWriter);
        entryWriter.Flush();
    }
}
