/*
 * Collects archive entries in memory and writes them all at once through PluginFileWriter when
 * Flush is called. The compression level chosen at construction fixes the kind of entry it takes:
 * Optimal takes file paths, and any other level takes open streams.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

internal sealed class ResourceBundleWriter : OutputFileBase
{
	private PluginFileWriter writer;
	private CompressionLevel level;
	private Dictionary<string, string> files;
	private Dictionary<string, Stream> streams;
	private string path;

	public ResourceBundleWriter(string path, bool overwrite, CompressionLevel level) : base(path, overwrite)
	{
		writer = new PluginFileWriter(default(ArchiveKey), default(ProjectSettings));
		this.level = level;
		this.path = path;
		// Only one of the two maps is created, so WriteFile and WriteStream each work only under
		// the matching level.
		if (level == CompressionLevel.Optimal)
		{
			files = new Dictionary<string, string>();
		}
		else
		{
			streams = new Dictionary<string, Stream>();
		}
	}

	/// <summary>
	/// Nothing is written before this call. The whole collected map goes to the writer at the
	/// stored path in one step.
	/// </summary>
	public override void Flush()
	{
		ZipHelper.EnsureLibraryPresent();
		if (level == CompressionLevel.Optimal)
		{
			writer.WriteFileMap(path, files);
		}
		else
		{
			writer.WriteStreams(path, streams);
		}
	}

	public override void WriteFile(string filePath, string entryName)
	{
		if (level == CompressionLevel.Fastest)
		{
			throw new Exception(StringResolver.ResolveString(194203192));
		}
		// Dictionary.Add throws on a duplicate entry name, so each entry name may be added only
		// once.
		files.Add(entryName, filePath);
	}

	public override void WriteStream(Stream stream, string entryName, bool leaveOpen)
	{
		if (level == CompressionLevel.Optimal)
		{
			throw new Exception(StringResolver.ResolveString(194202092));
		}
		// The stream is stored, not read, so it must stay readable until Flush runs.
		streams.Add(entryName, stream);
	}
}
