/*
 * Extracts a zip archive by walking its local file entries in stream order, so the stream position
 * is the state every method shares. IsZipFile checks the entry chain and rewinds to 0. Each
 * ExtractEntry call then reads the header with GetHeader, skips to the data, and writes the entry
 * out. Entries with compression method 0xE go through CryptoHeader; the rest go through
 * ZipArchive. Each call leaves the stream at the next signature. ExtractAll writes every entry
 * under a folder, while ExtractFile stops at the first entry whose name matches.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

/// <summary>
/// Reads the local file entries of a .zip archive one after another
/// and extracts them to disk.
/// </summary>
internal static class ZipExtractor
{
	private static LocalFileHeader GetHeader(Stream stream)
	{
		// Saved so the stream can be restored to the entry's start, letting SkipFileProps measure
		// from the signature again.
		var pos = stream.Position;

		var header = new LocalFileHeader();

		var fileProps = new byte[30];
		stream.Read(fileProps, 0, 30);

		// General-purpose flags at offset 6; bit 3 (value 8) marks a trailing data descriptor.
		header.HasDataDescriptor = (BitConverter.ToInt16(fileProps.Skip(6).Take(2).ToArray(), 0) & 8) != 0;

		// Offset 8 is the compression method field; only the two values checked here are accepted,
		// and any other value throws.
		if (fileProps[8] == 0xE && fileProps[9] == 0)
		{
			header.IsEncrypted = true;
		}
		else if (fileProps[8] == 0 && fileProps[9] == 0)
		{
			header.IsEncrypted = false;
		}
		else
		{
			throw new Exception(StringResolver.ResolveString(194124796));
		}

		// Offsets 18, 22, 26 and 28 of the fixed 30-byte part hold the sizes and the name and
		// extra-field lengths.
		header.CompressedSize = BitConverter.ToInt32(fileProps.Skip(18).Take(4).ToArray(), 0);
		header.UncompressedSize = BitConverter.ToInt32(fileProps.Skip(22).Take(4).ToArray(), 0);
		header.NameLength = BitConverter.ToInt16(fileProps.Skip(26).Take(2).ToArray(), 0);
		var extraLen = BitConverter.ToInt16(fileProps.Skip(28).Take(2).ToArray(), 0);
		// Four bytes are added to the extra length, so the data offset always counts 4 bytes
		// beyond the extra field.
		header.ExtraLength = extraLen + 4;

		var fileNameBytes = new byte[header.NameLength];

		// The name follows the fixed 30 bytes directly, so the stream is already in place after
		// the first read.
		stream.Read(fileNameBytes, 0, header.NameLength);

		header.FileName = System.Text.Encoding.UTF8.GetString(fileNameBytes);

		stream.Position = pos;

		return header;
	}

	private static void SkipFileProps(LocalFileHeader header, Stream stream)
	{
		var pos = stream.Position;
		const int fixedHeaderLength = 30;
		var fileNameLength = header.NameLength;
		var payloadExtraLength = header.ExtraLength;

		// Moves past the header, name and extra field, to 4 bytes into the entry data.
		stream.Position = pos + (fixedHeaderLength + fileNameLength + payloadExtraLength);
	}

	/// <summary>
	/// Reads the 5 bytes at the point SkipFileProps reaches into CryptoHeader. It takes header by
	/// ref because CompressedSize is reduced by those 5 bytes, for example from 100 to 95.
	/// </summary>
	private static void ReadHeaderAndSkipProps(ref LocalFileHeader header, out CryptoHeader compression,
			out Stream stream, Stream master)
	{
		var buffer = new byte[5];

		SkipFileProps(header, master);

		master.Read(buffer, 0, 5);

		header.CompressedSize -= 5;

		stream = master;

		compression = new CryptoHeader();
		compression.WriteBytes(buffer);
	}

	private static string GetEntryPath(string folder, string entryFileName)
	{
		// An empty or null folder resolves to the current directory.
		var basePath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
		var fullPath = Path.GetFullPath(Path.Combine(basePath, entryFileName));
		var prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString())
				? basePath
				: basePath + Path.DirectorySeparatorChar;

		// Comparing against the base path plus a separator means a sibling such as "out2" does not
		// pass for "out". Names like "../x" that resolve outside the folder throw.
		if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
		{
			throw new IOException("The zip entry '" + entryFileName + "' lies outside the destination folder.");
		}

		return fullPath;
	}

	private static bool ExtractEntry(Stream master, string saveAs, string? entryName)
	{
		var header = GetHeader(master);

		if (header.IsEncrypted)
		{
			ReadHeaderAndSkipProps(ref header, out var compression, out var stream, master);

			if (entryName != null)
			{
				if (entryName != header.FileName)
				{
					// The stream sits 9 bytes into the data, so for an original size of 100 it
					// moves by 95 − 4 = 91 and lands at the data's end.
					master.Position += header.CompressedSize - 4 + (header.HasDataDescriptor ? 12 : 0);
					return false;
				}
			}

			// use a specific file name.
			using (var saveStream = entryName != null ? File.Create(saveAs) : File.Create(GetEntryPath(saveAs, header.FileName)))
			{
				var pos = master.Position;

				compression.CopyStreams(stream, saveStream, header.CompressedSize,
						header.UncompressedSize, null);

				saveStream.Flush();

				// The same arithmetic as the skip above, measured from the saved position, puts
				// the stream at the end of the data whatever CopyStreams consumed.
				master.Position = pos + header.CompressedSize - 4;
			}
		}
		else
		{
			SkipFileProps(header, master);

			if (entryName != null)
			{
				if (entryName != header.FileName)
				{
					// Here the stream sits 4 bytes into the data, so adding the size less 4
					// reaches the data's end.
					master.Position += header.CompressedSize - 4 + (header.HasDataDescriptor ? 12 : 0);
					return false;
				}
			}

			// The zip entry is looked up by name, and the master stream is then moved on from the
			// data by the compressed size less 4.
			var dataStart = master.Position;
			// The archive is opened with leaveOpen so the master stream survives its disposal. It
			// can move the stream position, which is why dataStart is restored below.
			using (var archive = new ZipArchive(master, ZipArchiveMode.Read, true))
			using (var saveStream = entryName != null ? File.Create(saveAs) : File.Create(GetEntryPath(saveAs, header.FileName)))
			{
				foreach (var entry in archive.Entries)
				{
					// The output file is created before this search, so if no entry name matches,
					// an empty file is left behind.
					if (entry.FullName != header.FileName)
					{
						continue;
					}

					using (var entryStream = entry.Open())
					{
						var buffer = new byte[entryStream.Length];

						entryStream.Read(buffer, 0, (int)entryStream.Length);

						saveStream.Write(buffer, 0, buffer.Length);

						saveStream.Flush();
					}

					break;
				}
			}
			master.Position = dataStart + header.CompressedSize - 4;
		}

		if (header.HasDataDescriptor)
		{
			// The data descriptor has 12 extra bytes we need to skip
			master.Position += 12;
		}

		return true;
	}

	public static bool IsZipFile(string filePath)
	{
		using (var zipFileReader = File.OpenRead(filePath))
		{
			return IsZipFile(zipFileReader);
		}
	}

	public static bool IsZipFile(Stream masterStream)
	{
		long currPosition = 0;

		var flag = new byte[4];

		// Hops from one local header to the next using the sizes in each header, and stops at the
		// first signature that is not a local header.
		while (masterStream.Read(flag, 0, 4) == 4
				&& flag[0] == 'P' && flag[1] == 'K' && flag[2] == 3 && flag[3] == 4)
		{
			masterStream.Position = currPosition;

			var fileProps = new byte[64];

			masterStream.Read(fileProps, 0, 64);

			if (fileProps[8] == 0xE && fileProps[9] == 0)
			{
			}
			else if (fileProps[8] == 0 && fileProps[9] == 0)
			{
			}
			else
			{
				return false;
			}

			var fileNameLength = BitConverter.ToInt16(fileProps.Skip(26).Take(2).ToArray(), 0);
			var payloadLength = BitConverter.ToInt32(fileProps.Skip(18).Take(4).ToArray(), 0);
			var headerExt = (BitConverter.ToInt16(fileProps.Skip(6).Take(2).ToArray(), 0) & 8) != 0;
			var payloadExtra = BitConverter.ToInt16(fileProps.Skip(28).Take(2).ToArray(), 0);
			// For example, a name of 8 bytes, 100 data bytes, no descriptor and no extra field
			// gives a step of 30 + 8 + 100 = 138.
			currPosition += 30 + fileNameLength + payloadLength + (headerExt ? 12 : 0) + payloadExtra;

			masterStream.Position = currPosition;
		}

		// The rewind makes extraction start at the first entry, whatever position the caller left.
		masterStream.Position = 0;

		// True only when the walk ended on a central directory signature.
		return (flag[0] == 'P' && flag[1] == 'K' && flag[2] == 1 && flag[3] == 2);
	}

	public static void ExtractAll(Stream masterStream, string pathDest)
	{
		if (!IsZipFile(masterStream))
		{
			throw new Exception(StringResolver.ResolveString(194124700));
		}

		while (IsLocalHeader(masterStream))
		{
			ExtractEntry(masterStream, pathDest, null);
		}
	}

	public static void ExtractFile(string masterFilePath, string pathDest, string entryName)
	{
		using (var file = File.OpenRead(masterFilePath))
		{
			ExtractFile(file, pathDest, entryName);
		}
	}

	public static void ExtractFile(Stream masterStream, string pathDest, string entryName)
	{
		if (!IsZipFile(masterStream))
		{
			throw new Exception(StringResolver.ResolveString(194124700));
		}

		while (IsLocalHeader(masterStream))
		{
			if (!ExtractEntry(masterStream, pathDest, entryName))
			{
				// A non-matching entry has already moved the stream past itself, so the loop just
				// peeks again.
				continue;
			}

			return;
		}

		throw new Exception(StringResolver.ResolveString(194124624));
	}

	private static bool IsLocalHeader(Stream stream)
	{
		var currPos = stream.Position;

		var flag = new byte[4];

		stream.Read(flag, 0, 4);

		// The peek puts the position back, so the signature is read again by GetHeader.
		stream.Position = currPos;

		// if (smth left inside the .zip)...
		if (flag[0] == 'P' && flag[1] == 'K' && flag[2] == 3 && flag[3] == 4)
		{
			return true;
		}

		// or, if it's just the tree structure...
		if (flag[0] == 'P' && flag[1] == 'K' && flag[2] == 1 && flag[3] == 2)
		{
			return false;
		}

		throw new Exception(StringResolver.ResolveString(194124660));
	}

	internal struct LocalFileHeader
	{
		public string FileName;
		public bool IsEncrypted;
		public bool HasDataDescriptor;
		public int CompressedSize;
		public int UncompressedSize;
		public int NameLength;
		public int ExtraLength;
	}
}
