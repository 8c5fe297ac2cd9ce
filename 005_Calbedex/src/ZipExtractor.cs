/*
 * Extracts entries from a ZIP archive by reading local file headers straight from a seekable
 * stream, supporting only LZMA (method 14) and stored (method 0) entries. IsZipFile first walks
 * the chain of local headers to the central directory and rewinds to 0. The extract loops then
 * alternate HasMoreEntries and ExtractEntry. The stream position is the only state passed between
 * calls: ReadHeader leaves it at the header start, and ExtractEntry must leave it at the next
 * header, or HasMoreEntries throws.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

internal static class ZipExtractor
{
    private static LocalFileHeader ReadHeader(Stream stream)
    {
        // The position is restored at the end, so callers can apply SkipToData from the header
        // start.
        long start = stream.Position;
        var header = default(LocalFileHeader);

        byte[] buffer = new byte[30];
        stream.Read(buffer, 0, 30);

        // Bit 3 (value 8) of the flags at offset 6 marks an entry with 12 extra bytes after its
        // data.
        header.IsUnixHost = (BitConverter.ToInt16(buffer, 6) & 8) != 0;

        // Compression method at offset 8: 14 means LZMA, 0 means stored, and anything else throws.
        if (buffer[8] == 14 && buffer[9] == 0)
        {
            header.IsLzma = true;
        }
        else if (buffer[8] == 0 && buffer[9] == 0)
        {
            header.IsLzma = false;
        }
        else
        {
            throw new Exception(ResourceStringCache.GetString(-1250844374));
        }

        header.CompressedSize = BitConverter.ToInt32(buffer, 18);
        header.UncompressedSize = BitConverter.ToInt32(buffer, 22);
        header.FileNameLength = BitConverter.ToInt16(buffer, 26);

        short extraLength = BitConverter.ToInt16(buffer, 28);
        // Four bytes are added to the extra-field length, so the data offset always counts 4
        // bytes beyond the extra field.
        header.ExtraFieldLength = extraLength + 4;

        byte[] nameBytes = new byte[header.FileNameLength];
        stream.Read(nameBytes, 0, header.FileNameLength);
        header.FileName = Encoding.UTF8.GetString(nameBytes);

        stream.Position = start;
        return header;
    }

    private static string GetEntryPath(string targetDirectory, string fileName)
    {
        // An empty target means the current directory, and the trailing separator stops a sibling
        // such as out2 from passing a check against out.
        string baseDirectory = Path.GetFullPath(string.IsNullOrEmpty(targetDirectory) ? "." : targetDirectory)
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(Path.Combine(baseDirectory, fileName));

        // An entry name such as ../x resolves outside the base and is rejected before any file is
        // created.
        if (!fullPath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
        {
            throw new IOException("Archive entry path is outside the target directory.");
        }

        return fullPath;
    }

    private static void SkipToData(LocalFileHeader header, Stream stream)
    {
        // Moves relative to the header start: an 8-byte name with no extra field moves 30 + 8 + 4
        // = 42 bytes.
        stream.Position = stream.Position + (30 + header.FileNameLength + header.ExtraFieldLength);
    }

    private static void PrepareLzma(ref LocalFileHeader header, out LzmaDecoder decoder, out Stream input, Stream stream)
    {
        byte[] properties = new byte[5];
        SkipToData(header, stream);
        stream.Read(properties, 0, 5);
        // The five property bytes are counted in the compressed size, so they are removed from the
        // amount left to decode.
        header.CompressedSize -= 5;

        input = stream;
        decoder = new LzmaDecoder();
        decoder.SetDecoderProperties(properties);
    }

    private static bool ExtractEntry(Stream stream, string target, string entryName)
    {
        LocalFileHeader header = ReadHeader(stream);

        if (header.IsLzma)
        {
            LzmaDecoder decoder;
            Stream input;
            PrepareLzma(ref header, out decoder, out input, stream);

            if (entryName != null && entryName != header.FileName)
            {
                // Skips to the end of the data. For a 100-byte entry, the position is 9 bytes into
                // the data with 95 still counted, so moving 95 - 4 lands at byte 100.
                stream.Position += header.CompressedSize - 4 + (header.IsUnixHost ? 12 : 0);
                return false;
            }

            // With an entry name, the target is the output file itself; without one, it is a
            // directory and the entry path is checked by GetEntryPath.
            using (FileStream output = entryName != null ? File.Create(target) : File.Create(GetEntryPath(target, header.FileName)))
            {
                long dataStart = stream.Position;
                decoder.Code(input, output, header.CompressedSize, header.UncompressedSize, null);
                output.Flush();
                // Repositions from the recorded start instead of relying on how far the decoder
                // read.
                stream.Position = dataStart + header.CompressedSize - 4L;
            }
        }
        else
        {
            SkipToData(header, stream);

            if (entryName != null && entryName != header.FileName)
            {
                stream.Position += header.CompressedSize - 4 + (header.IsUnixHost ? 12 : 0);
                return false;
            }

            long storedStart = stream.Position;
            // leaveOpen true keeps the caller's stream open when the archive is disposed; reading
            // the archive moves the stream, so storedStart is used to reposition afterwards.
            using (var archive = new ZipArchive(stream, ZipArchiveMode.Read, true))
            using (FileStream output = entryName != null ? File.Create(target) : File.Create(GetEntryPath(target, header.FileName)))
            {
                // If no entry matches, the output file is still created and stays empty.
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    if (entry.FullName == header.FileName)
                    {
                        using (Stream entryStream = entry.Open())
                        {
                            byte[] data = new byte[entryStream.Length];
                            entryStream.Read(data, 0, (int)entryStream.Length);
                            output.Write(data, 0, data.Length);
                            output.Flush();
                        }
                        break;
                    }
                }
            }
            stream.Position = storedStart + header.CompressedSize - 4;
        }

        // Flagged entries carry 12 more bytes after their data, and these are skipped for both
        // methods.
        if (header.IsUnixHost)
        {
            stream.Position += 12L;
        }

        return true;
    }

    public static bool IsZipFile(string path)
    {
        using (FileStream stream = File.OpenRead(path))
        {
            return IsZipFile((Stream)stream);
        }
    }

    public static bool IsZipFile(Stream stream)
    {
        // offset tracks the start of the current local header. Each pass rereads that header,
        // rejects unknown methods and jumps past the name, extra field, data and any 12 flagged
        // bytes, for example 30 + 8 + 0 + 100 = 138 bytes for an unflagged entry.
        long offset = 0L;
        byte[] signature = new byte[4];

        while (stream.Read(signature, 0, 4) == 4 && signature[0] == 80 && signature[1] == 75 && signature[2] == 3 && signature[3] == 4)
        {
            stream.Position = offset;

            byte[] header = new byte[64];
            stream.Read(header, 0, 64);

            if ((header[8] != 14 || header[9] != 0) && (header[8] != 0 || header[9] != 0))
            {
                return false;
            }

            int nameLength = BitConverter.ToInt16(header, 26);
            int compressedSize = BitConverter.ToInt32(header, 18);
            bool unixHost = (BitConverter.ToInt16(header, 6) & 8) != 0;
            int extraLength = BitConverter.ToInt16(header, 28);

            offset += 30 + nameLength + compressedSize + (unixHost ? 12 : 0) + extraLength;
            stream.Position = offset;
        }

        stream.Position = 0L;
        // The stream counts as a zip only if the walk stopped on a central directory signature, so
        // an archive with no entries still passes.
        return signature[0] == 80 && signature[1] == 75 && signature[2] == 1 && signature[3] == 2;
    }

    public static void ExtractAll(Stream stream, string targetDirectory)
    {
        // IsZipFile leaves the stream at 0, so extraction starts at the first header.
        if (!IsZipFile(stream))
        {
            throw new Exception(ResourceStringCache.GetString(-1250844342));
        }

        while (HasMoreEntries(stream))
        {
            ExtractEntry(stream, targetDirectory, null);
        }
    }

    public static void ExtractFile(string path, string targetFile, string entryName)
    {
        using (FileStream stream = File.OpenRead(path))
        {
            ExtractFile((Stream)stream, targetFile, entryName);
        }
    }

    public static void ExtractFile(Stream stream, string targetFile, string entryName)
    {
        if (!IsZipFile(stream))
        {
            throw new Exception(ResourceStringCache.GetString(-1250844342));
        }

        while (HasMoreEntries(stream))
        {
            // Stops at the first entry whose name matches; reaching the central directory without
            // a match throws.
            if (ExtractEntry(stream, targetFile, entryName))
            {
                return;
            }
        }

        throw new Exception(ResourceStringCache.GetString(-1250844282));
    }

    private static bool HasMoreEntries(Stream stream)
    {
        long position = stream.Position;
        byte[] signature = new byte[4];
        stream.Read(signature, 0, 4);
        stream.Position = position;

        // Peeks without consuming. A local header signature means another entry, a central
        // directory signature means the end, and anything else throws.
        if (signature[0] == 80 && signature[1] == 75 && signature[2] == 3 && signature[3] == 4)
        {
            return true;
        }

        if (signature[0] == 80 && signature[1] == 75 && signature[2] == 1 && signature[3] == 2)
        {
            return false;
        }

        throw new Exception(ResourceStringCache.GetString(-1250844254));
    }

    /// <summary>
    /// A struct, so PrepareLzma takes it by ref, which lets its CompressedSize change reach
    /// ExtractEntry.
    /// </summary>
    internal struct LocalFileHeader
    {
        public string FileName;
        public bool IsLzma;
        public bool IsUnixHost;
        public int CompressedSize;
        public int ExtraFieldLength;
        public int FileNameLength;
        public int UncompressedSize;
    }
}
