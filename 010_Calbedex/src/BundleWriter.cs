/*
 * Rebuilds a sidecar file from sections that a caller-supplied delegate reads out of a source.
 * WriteBundle derives four output paths from the source path and an optional prefix. It writes the
 * metadata section to disk first and loads it as XmlConfig, which then gives the kind used for the
 * thumbnail and the encodings of six further sections. Each section is read into memory, decoded
 * and trimmed to a window from the config. Reassemble then walks the index records and places
 * header, body and tail bytes into the sidecar at each record's offset. Finally the index itself
 * is written out.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using BimServer.Rendering.DCCommon;

internal static class BundleWriter
{
    /// <summary>
    /// With no prefix, the output sits beside the source with only the extension changed. With a
    /// prefix, the name is prefix, separator, source file name without extension, separator,
    /// extension, so the directory part of path is dropped.
    /// </summary>
    private static string BuildPath(string path, string extension, string prefix)
    {
        if (string.IsNullOrWhiteSpace(prefix))
        {
            return Path.ChangeExtension(path, extension);
        }
        return prefix
            + StringResolver.ResolveString(194122046)
            + Path.GetFileNameWithoutExtension(path)
            + StringResolver.ResolveString(194123022)
            + extension;
    }

    public static string GetMetadataPath(string path, string prefix)
    {
        return BuildPath(path, StringResolver.ResolveString(194123693), prefix);
    }

    public static string GetIndexPath(string path, string prefix)
    {
        return BuildPath(path, StringResolver.ResolveString(194124876), prefix);
    }

    public static string GetThumbPath(string path, string prefix)
    {
        return BuildPath(path, StringResolver.ResolveString(194124871), prefix);
    }

    public static string GetSidecarPath(string path, string prefix)
    {
        return BuildPath(path, StringResolver.ResolveString(194124922), prefix);
    }

    /// <summary>
    /// True only when all four derived files exist; the check stops at the first missing one.
    /// </summary>
    public static bool AllFilesExist(string path, string prefix)
    {
        return File.Exists(GetMetadataPath(path, prefix))
            && File.Exists(GetIndexPath(path, prefix))
            && File.Exists(GetThumbPath(path, prefix))
            && File.Exists(GetSidecarPath(path, prefix));
    }

    /// <summary>
    /// Reads one named section through the delegate, using the kind the config gives for it, then
    /// reverses its encodings and narrows the stream to the section's window.
    /// </summary>
    private static MemoryStream ReadSection(string path, XmlConfig config, string section, Action<string, Stream, string> read)
    {
        EncodingInfo encodingInfo = config.GetNode(section);
        MemoryStream stream = new MemoryStream();
        read(path, stream, encodingInfo.Kind);
        // Rewinds so the decoders start at the first byte read.
        stream.Position = 0L;

        DeltaEncodingType deltaEncoding = encodingInfo.DeltaEncoding;
        // Delta decoding runs before the Int16x3 step. Any delta kind other than Delta or
        // DoubleDelta is rejected rather than left encoded.
        if (deltaEncoding != DeltaEncodingType.None)
        {
            if (deltaEncoding == DeltaEncodingType.Delta || deltaEncoding == DeltaEncodingType.DoubleDelta)
            {
                DeltaCodec.DecodeDeltaInPlace(stream, encodingInfo.DeltaEncoding);
            }
            else
            {
                throw new FormatException(string.Format(StringResolver.ResolveString(194124909), encodingInfo.DeltaEncoding));
            }
        }

        DataEncoding dataEncoding = encodingInfo.DataEncoding;
        // Int16x3 is the only data encoding handled; any other non-None value throws
        // FormatException.
        if (dataEncoding != DataEncoding.None)
        {
            if (dataEncoding == DataEncoding.Int16x3)
            {
                DeltaCodec.InterleaveThirds(stream);
            }
            else
            {
                throw new FormatException(string.Format(StringResolver.ResolveString(194124860), encodingInfo.DataEncoding));
            }
        }

        VersionAttributes attributes = config.GetSection(section);
        // Trims the stream to a window. For example, a minor version of 16 and a scaled value of
        // 100 leave Position at 16 and Length at 116, so readers see exactly 100 bytes.
        stream.Position = attributes.GetMinorVersion();
        stream.SetLength(attributes.GetMinorVersion() + attributes.GetScaledValue());
        return stream;
    }

    /// <summary>
    /// Each fixed-size ItemRecord in index gives an offset, a header length, a body length and a
    /// stream kind. The tail length is not stored and is inferred from where the record ends.
    /// </summary>
    private static void Reassemble(Stream output, Stream index, Stream headers, Stream bodies0, Stream bodies1, Stream otherBodies, Stream tails, uint limit)
    {
        int recordSize = Marshal.SizeOf<RecordCodec.ItemRecord>();
        // Integer division ignores any partial record. For example, 100 remaining bytes with
        // 12-byte records give 8 records.
        int recordCount = (int)((index.Length - index.Position) / recordSize);
        RecordCodec.RecordBuffer buffer = new RecordCodec.RecordBuffer();
        buffer.Bytes = new byte[recordSize];
        // The first record is read before the loop. Each pass then reads the next record ahead, so
        // the current record's end can be computed from its successor.
        index.Read(buffer.Bytes, 0, recordSize);
        RecordCodec.ItemRecord record = buffer.Records[0];

        byte[] headerBytes = new byte[2048];
        byte[] bodyBytes = new byte[2048];
        byte[] tailBytes = new byte[2048];

        for (int i = 0; i < recordCount; i++)
        {
            uint offset = record.Offset;
            uint headerLength = RecordCodec.GetHeaderLength(record);
            uint kind = RecordCodec.GetStreamKind(record);
            uint bodyLength = RecordCodec.GetBodyLength(record);
            index.Read(buffer.Bytes, 0, recordSize);

            // Every record but the last ends where GetEndOffset puts it, using the next record and
            // limit. The last ends after its body plus whatever remains unread in tails.
            uint end = i < recordCount - 1
                ? RecordCodec.GetEndOffset(buffer.Records[0], record, limit)
                : (uint)(record.Offset + tails.Length - tails.Position + bodyLength);
            // Keeps the unsigned subtractions below from wrapping. For example, offset 100, header
            // 8, body 20 and end 150 give start 92 and tail 30.
            if (offset < headerLength || end < offset || end - offset < bodyLength)
            {
                throw new FormatException("Record layout is inconsistent.");
            }
            uint tailLength = end - offset - bodyLength;
            uint start = offset - headerLength;
            // Each piece goes through a fixed 2048-byte buffer, so a longer piece is rejected
            // before it is read.
            if (headerLength > headerBytes.Length || bodyLength > bodyBytes.Length || tailLength > tailBytes.Length)
            {
                throw new FormatException("Record section length exceeds the supported size.");
            }

            Stream bodies;
            // Kinds 0 and 1 each have their own body stream; every other kind draws from
            // otherBodies.
            switch (kind)
            {
                case 0:
                    bodies = bodies0;
                    break;
                case 1:
                    bodies = bodies1;
                    break;
                default:
                    bodies = otherBodies;
                    break;
            }

            // The headers, bodies and tails streams are read in order, so records must be handled
            // in index order to stay aligned with them.
            headers.Read(headerBytes, 0, (int)headerLength);
            bodies.Read(bodyBytes, 0, (int)bodyLength);
            tails.Read(tailBytes, 0, (int)tailLength);

            // The header lands just before offset, then the body starts at offset and the tail
            // follows it.
            output.Position = start;
            output.Write(headerBytes, 0, (int)headerLength);
            output.Write(bodyBytes, 0, (int)bodyLength);
            output.Write(tailBytes, 0, (int)tailLength);

            // Moves on to the record read ahead earlier in this pass.
            record = buffer.Records[0];
        }
    }

    public static void WriteBundle(string path, Action<string, Stream, string> read, string prefix)
    {
        string metadataPath = GetMetadataPath(path, prefix);
        string indexPath = GetIndexPath(path, prefix);
        string thumbPath = GetThumbPath(path, prefix);
        string sidecarPath = GetSidecarPath(path, prefix);

        // The metadata file is written and closed first because XmlConfig.Load reads it back from
        // disk, and every later step depends on that config.
        using (FileStream metadataStream = File.Create(metadataPath))
        {
            read(path, metadataStream, StringResolver.ResolveString(194123418));
        }

        XmlConfig config = XmlConfig.Load(metadataPath);
        using (FileStream thumbStream = File.Create(thumbPath))
        {
            // The thumbnail is written directly to its file, with no decoding or trimming.
            read(path, thumbStream, config.GetNode(StringResolver.ResolveString(194125781)).Kind);
        }

        using (MemoryStream index = ReadSection(path, config, StringResolver.ResolveString(194125765), read))
        using (MemoryStream headers = ReadSection(path, config, StringResolver.ResolveString(194121938), read))
        using (MemoryStream bodies0 = ReadSection(path, config, StringResolver.ResolveString(194125817), read))
        using (MemoryStream bodies1 = ReadSection(path, config, StringResolver.ResolveString(194125797), read))
        using (MemoryStream otherBodies = ReadSection(path, config, StringResolver.ResolveString(194125713), read))
        using (MemoryStream tails = ReadSection(path, config, StringResolver.ResolveString(194125757), read))
        using (FileStream output = File.Create(sidecarPath))
        {
            Reassemble(output, index, headers, bodies0, bodies1, otherBodies, tails, config.Limit);
            // Rewinding to 0 copies the index from the start of its buffer, including any bytes
            // before the section window, up to the trimmed length.
            index.Position = 0L;
            using (FileStream indexStream = new FileStream(indexPath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                index.CopyTo(indexStream);
            }
        }
    }
}
