/*
 * Writes entries into a zip archive at a path, creating the file when it is absent and otherwise
 * opening it in update mode, which keeps existing entries.
 */
using System.IO;
using System.IO.Compression;

internal sealed class ZipArchiveWriter : ArchiveWriter
{
	private ZipArchive archive;

	public ZipArchiveWriter(string path, bool flag) : base(path, flag)
	{
		if (!File.Exists(path))
		{
			archive = ZipFile.Open(path, ZipArchiveMode.Create);
		}
		else
		{
			archive = ZipFile.Open(path, ZipArchiveMode.Update);
		}
	}

	public void Commit()
	{
	}

	public override void AddEntry(string sourceFile, string entryName)
	{
		archive.CreateEntryFromFile(sourceFile, entryName, CompressionLevel.Optimal);
	}

	public override void AddEntry(Stream source, string entryName, bool compress)
	{
		// Disposing the entry stream completes the entry; with compress false the bytes are stored
		// uncompressed.
		using (Stream stream = archive.CreateEntry(entryName, compress ? CompressionLevel.Optimal : CompressionLevel.NoCompression).Open())
		{
			source.CopyTo(stream);
			stream.Flush();
		}
	}
}
