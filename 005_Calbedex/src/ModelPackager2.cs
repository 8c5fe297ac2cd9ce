/*
 * Derives four output paths from a source path and writes a model package: metadata, attributes,
 * an index reassembled from several encoded layers, and a geometry file. WritePackage extracts the
 * metadata entry first because the SettingsDocument loaded from it names every other entry and
 * layer. ReadLayer turns each layer into an in-memory stream that is decoded and clipped to its
 * range. ReassembleIndex stitches head, body and tail pieces from those streams back into the
 * index file at the offsets the edge records give.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using BimServer.Rendering.DCCommon;

/// <summary>
/// Builds the file names of a model package and writes its parts.
/// </summary>
internal static class ModelPackager2
{
    private static string BuildPath(string sourcePath, string extension, string prefix)
    {
        // With no prefix the output sits beside the source with only its extension changed;
        // otherwise the name is built from the prefix, the source file name and the extension,
        // joined by two cached separator strings.
        if (string.IsNullOrWhiteSpace(prefix))
        {
            return Path.ChangeExtension(sourcePath, extension);
        }

        return string.Concat(new[]
        {
            prefix,
            ResourceStringCache.GetString(-1250841624),
            Path.GetFileNameWithoutExtension(sourcePath),
            ResourceStringCache.GetString(-1250840616),
            extension
        });
    }

    public static string GetMetadataPath(string sourcePath, string prefix)
    {
        return BuildPath(sourcePath, ResourceStringCache.GetString(-1250841221), prefix);
    }

    public static string GetGeometryPath(string sourcePath, string prefix)
    {
        return BuildPath(sourcePath, ResourceStringCache.GetString(-1250842982), prefix);
    }

    public static string GetAttributePath(string sourcePath, string prefix)
    {
        return BuildPath(sourcePath, ResourceStringCache.GetString(-1250842991), prefix);
    }

    public static string GetIndexPath(string sourcePath, string prefix)
    {
        return BuildPath(sourcePath, ResourceStringCache.GetString(-1250842964), prefix);
    }

    public static bool ExistsPackage(string sourcePath, string prefix)
    {
        // True only when all four files exist; the check stops at the first missing one.
        return File.Exists(GetMetadataPath(sourcePath, prefix))
            && File.Exists(GetGeometryPath(sourcePath, prefix))
            && File.Exists(GetAttributePath(sourcePath, prefix))
            && File.Exists(GetIndexPath(sourcePath, prefix));
    }

    private static MemoryStream ReadLayer(string sourcePath, SettingsDocument settings, string layerName, Action<string, Stream, string> extract)
    {
        Shape shape = settings.GetShape(layerName);
        MemoryStream stream = new MemoryStream();
        // The extractor writes the named entry into the stream, which is then rewound so decoding
        // starts at byte zero.
        extract(sourcePath, stream, shape.EntryName);
        stream.Position = 0L;

        // Delta decoding runs before the data encoding is undone; any encoding value not listed
        // throws FormatException.
        switch (shape.DeltaEncoding)
        {
            case DeltaEncodingType.None:
                break;
            case DeltaEncodingType.Delta:
            case DeltaEncodingType.ZigZagDelta:
                StreamDecoders.DecodeDeltas(stream, shape.DeltaEncoding);
                break;
            default:
                throw new FormatException(string.Format(ResourceStringCache.GetString(-1250842949), shape.DeltaEncoding));
        }

        switch (shape.DataEncoding)
        {
            case DataEncoding.None:
                break;
            case DataEncoding.Int16x3:
                StreamDecoders.DecodeInt16x3(stream);
                break;
            default:
                throw new FormatException(string.Format(ResourceStringCache.GetString(-1250842902), shape.DataEncoding));
        }

        Layer layer = settings.GetLayer(layerName);
        // Positioning at the layer offset and truncating at offset plus length leaves readers
        // exactly the layer's bytes.
        stream.Position = (long)layer.GetOffset();
        stream.SetLength((long)(layer.GetOffset() + layer.GetLength()));
        return stream;
    }

    private static void ReassembleIndex(Stream output, Stream records, Stream heads, Stream firstBodies, Stream secondBodies, Stream otherBodies, Stream tails, uint limit)
    {
        int recordSize = Marshal.SizeOf<TriangleHelpers.EdgeRecord>();
        // Integer division drops any trailing partial record.
        int recordCount = (int)records.Length / recordSize;

        TriangleHelpers.ByteArrayView view = new TriangleHelpers.ByteArrayView();
        view.rawBytes = new byte[recordSize];

        // The first record is read ahead; inside the loop the next record is read before end is
        // computed, because end depends on it.
        records.Read(view.rawBytes, 0, recordSize);
        TriangleHelpers.EdgeRecord current = view.records[0];

        byte[] headBuffer = new byte[2048];
        byte[] bodyBuffer = new byte[2048];
        byte[] tailBuffer = new byte[2048];

        for (int i = 0; i < recordCount; i++)
        {
            uint offset = current.offset;
            uint span = TriangleHelpers.GetSpan(current);
            uint rotation = TriangleHelpers.GetRotation(current);
            uint bodyLength = TriangleHelpers.ComputeByteOffset(current);

            records.Read(view.rawBytes, 0, recordSize);

            // The last record takes all remaining tail bytes as its tail.
            uint end = i < recordCount - 1
                ? TriangleHelpers.ComputeAdjustedIndex(view.records[0], current, limit)
                : (uint)(current.offset + tails.Length - tails.Position + bodyLength);
            // Unsigned arithmetic would wrap on bad data, so span may not exceed offset, end must
            // cover offset plus the body, and each piece must fit its 2048-byte buffer.
            if (span > offset || span > headBuffer.Length || bodyLength > bodyBuffer.Length
                || end < offset || end - offset < bodyLength || end - offset - bodyLength > tailBuffer.Length)
            {
                throw new FormatException();
            }

            uint tailLength = end - offset - bodyLength;
            // Example: offset 100, span 10, body 20 and end 150 put the head at 90-99, the body at
            // 100-119 and a 30-byte tail at 120-149.
            uint position = offset - span;

            Stream body;
            // Rotations 0 and 1 each pick their own body stream, and every other value shares the
            // third; each stream is consumed sequentially.
            switch (rotation)
            {
                case 0:
                    body = firstBodies;
                    break;
                case 1:
                    body = secondBodies;
                    break;
                default:
                    body = otherBodies;
                    break;
            }

            heads.Read(headBuffer, 0, (int)span);
            body.Read(bodyBuffer, 0, (int)bodyLength);
            tails.Read(tailBuffer, 0, (int)tailLength);

            // Each record seeks to its own position, so pieces land at absolute offsets rather
            // than being appended in order.
            output.Position = (long)position;
            output.Write(headBuffer, 0, (int)span);
            output.Write(bodyBuffer, 0, (int)bodyLength);
            output.Write(tailBuffer, 0, (int)tailLength);

            current = view.records[0];
        }
    }

    public static void WritePackage(string sourcePath, Action<string, Stream, string> extract, string prefix)
    {
        string metadataPath = GetMetadataPath(sourcePath, prefix);
        string geometryPath = GetGeometryPath(sourcePath, prefix);
        string attributePath = GetAttributePath(sourcePath, prefix);
        string indexPath = GetIndexPath(sourcePath, prefix);

        // The using closes the metadata file before SettingsDocument.Load reads it back.
        using (FileStream metadataStream = new FileStream(metadataPath, FileMode.Create, FileAccess.Write, FileShare.None))
        {
            extract(sourcePath, metadataStream, ResourceStringCache.GetString(-1250841524));
        }

        SettingsDocument settings = SettingsDocument.Load(metadataPath);

        using (FileStream attributeStream = new FileStream(attributePath, FileMode.Create, FileAccess.Write, FileShare.None))
        {
            // The attribute entry is copied as is, without layer decoding.
            extract(sourcePath, attributeStream, settings.GetShape(ResourceStringCache.GetString(-1250843389)).EntryName);
        }

        using (MemoryStream records = ReadLayer(sourcePath, settings, ResourceStringCache.GetString(-1250843373), extract))
        using (MemoryStream heads = ReadLayer(sourcePath, settings, ResourceStringCache.GetString(-1250842108), extract))
        using (MemoryStream firstBodies = ReadLayer(sourcePath, settings, ResourceStringCache.GetString(-1250843345), extract))
        using (MemoryStream secondBodies = ReadLayer(sourcePath, settings, ResourceStringCache.GetString(-1250843341), extract))
        using (MemoryStream otherBodies = ReadLayer(sourcePath, settings, ResourceStringCache.GetString(-1250843321), extract))
        using (MemoryStream tails = ReadLayer(sourcePath, settings, ResourceStringCache.GetString(-1250843285), extract))
        using (FileStream indexStream = new FileStream(indexPath, FileMode.Create, FileAccess.Write, FileShare.None))
        {
            ReassembleIndex(indexStream, records, heads, firstBodies, secondBodies, otherBodies, tails, settings.limit);

            // ReassembleIndex leaves records at its end; rewinding copies the decoded records
            // stream from byte zero through the layer's end into the geometry file.
            records.Position = 0L;
            using (FileStream geometryStream = new FileStream(geometryPath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                records.CopyTo(geometryStream);
            }
        }
    }
}
