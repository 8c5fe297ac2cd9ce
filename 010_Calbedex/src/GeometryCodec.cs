/*
 * Converts mesh geometry between float vertices, normals and colors and the packed integer forms
 * kept in numbered channel streams, in both directions. On the write side, QuantizeVertices scales
 * and offsets vertices and picks the narrowest packing that fits. WriteIndexBlock writes the
 * result into the channel chosen by that packing, while WriteNormalBlock and the byte writers fill
 * other channels. On the read side, LoadArchiveEntries pulls an XML descriptor and several decoded
 * streams out of an archive file. ComputeVertexLayout turns a record table into ranges that
 * DecodeVertices reads through DecodeVertex, and BuildTriangleIndices, BuildLineIndices and
 * ReadEdgeFlags rebuild connectivity from a record and a byte buffer read backwards. The color,
 * angle and struct helpers come in matching encode and decode pairs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

internal sealed partial class GeometryCodec
{
    /// <summary>
    /// Scales each vertex by 1999.9999, rounds it and subtracts the integer origin, tracking
    /// per-axis extremes so GetPackingMode can pick a packing that holds every result. Example: x =
    /// 0.25 gives 499.99998, which rounds to 500; with an origin x of 100 the stored value is 400.
    /// DecodeVertex multiplies by 0.0005, so a round trip stays within about 0.00025 units per
    /// axis.
    /// </summary>
    public static int[][] QuantizeVertices(Vector32[] vertices, w.aa origin, out PackingMode packingMode)
    {
        float factor = 1999.9999f;
        int[][] scaledCoordinates = new int[vertices.Length][];

        // The extremes start at opposite limits so the first vertex sets them. With an empty array
        // they are never updated, and maxima of int.MinValue with minima of int.MaxValue pass
        // every bound, so the first packing is chosen.
        var minx = int.MaxValue;
        var miny = int.MaxValue;
        var minz = int.MaxValue;

        var maxx = int.MinValue;
        var maxy = int.MinValue;
        var maxz = int.MinValue;

        for (int i = 0; i < vertices.Length; i++)
        {
            Vector32 vertex = vertices[i] * factor;
            // Rounding happens before the origin is subtracted, so the origin must already be in
            // the same scaled integer units.
            scaledCoordinates[i] = new int[3] { (int)Math.Round((double)vertex.nvq) - origin.cqj, (int)Math.Round((double)vertex.nvr) - origin.cqk, (int)Math.Round((double)vertex.nvs) - origin.cql };

            minx = Math.Min(minx, scaledCoordinates[i][0]);
            miny = Math.Min(miny, scaledCoordinates[i][1]);
            minz = Math.Min(minz, scaledCoordinates[i][2]);

            maxx = Math.Max(maxx, scaledCoordinates[i][0]);
            maxy = Math.Max(maxy, scaledCoordinates[i][1]);
            maxz = Math.Max(maxz, scaledCoordinates[i][2]);
        }

        // The packing is chosen only after the full pass, so it covers the widest coordinate on
        // each axis.
        packingMode = GetPackingMode(minx, maxx, miny, maxy, minz, maxz);
        return scaledCoordinates;
    }

    /// <summary>
    /// The first record's value comes from w.cpr alone, and every later one from w.cps applied to
    /// the record, its predecessor and blockSize. Callers pass i + 1 and treat the result as where
    /// the next record begins.
    /// </summary>
    public static uint ComputeSegmentOffset(RecordBuffer records, uint index, uint blockSize)
    {
        if (index == 0u)
        {
            return w.cpr(records[index]);
        }
        w.ItemRecord current = records[index];
        w.ItemRecord previous = records[index - 1u];
        return w.cps(current, previous, blockSize);
    }

    /// <summary>
    /// Adds up each record's start and size and subtracts the gaps between records. Example: record
    /// 0 starts at 0 with size 10, and the next offset is 16, so the gap is 6; the last record
    /// starts at 16 with size 8 and totalSize is 100, giving 16 + 8 + 100 - 6 = 118.
    /// </summary>
    public static uint SumSegmentOffsets(RecordBuffer records, uint totalSize, uint blockSize)
    {
        uint accumulatedGaps = 0u;
        for (uint i = 0u; i < records.min; i++)
        {
            w.ItemRecord record = records[i];
            uint start = record.cpt;
            uint size = w.cpo(record);
            // The last record has no successor, so the result is built here instead of computing
            // another gap.
            if (i == records.min - 1)
            {
                return start + size + totalSize - accumulatedGaps;
            }
            // The gap is unsigned, so the next offset is expected to be at or past start + size.
            uint gap = ComputeSegmentOffset(records, i + 1u, blockSize) - start - size;
            accumulatedGaps += gap;
        }
        // Reached only when records.min is zero, so an empty table yields zero.
        return 0u;
    }

    /// <summary>
    /// Writes every quantized vertex into channel 3, 4 or 5, picked by packing mode, and returns
    /// how far that channel's sjr value advanced. The out value keeps the starting sjr value, so
    /// callers can locate the block.
    /// </summary>
    public static uint WriteIndexBlock(BufferWriter.BufferStream serializer, int[][] scaledCoordinates, PackingMode usedDataTypes, out long initialSizeCoordinates)
    {
        int coordinateDataType;
        if (usedDataTypes == PackingMode.Int10x10x11)
        {
            coordinateDataType = 3;
        }
        else if (usedDataTypes == PackingMode.Int16x3)
        {
            coordinateDataType = 4;
        }
        else
        {
            coordinateDataType = 5;
        }

        initialSizeCoordinates = serializer.sjm(coordinateDataType).sjr();
        foreach (int[] coordinate in scaledCoordinates)
        {
            if (usedDataTypes == PackingMode.Int10x10x11)
            {
                // Masks keep the low 11, 10 and 11 bits in two's complement. Example: (-1, 2, 3)
                // becomes 2047 << 21 | 2 << 11 | 3, and DecodeVertex's sign extension restores the
                // -1.
                int encoded = (coordinate[0] & 2047) << 21 | (coordinate[1] & 1023) << 11 | coordinate[2] & 2047;
                serializer.sjm(coordinateDataType).sjp.Write(encoded);
            }
            else if (usedDataTypes == PackingMode.Int16x3)
            {
                serializer.sjm(coordinateDataType).sjp.Write((short)coordinate[0]);
                serializer.sjm(coordinateDataType).sjp.Write((short)coordinate[1]);
                serializer.sjm(coordinateDataType).sjp.Write((short)coordinate[2]);
            }
            else if (usedDataTypes == PackingMode.Int21x3)
            {
                // Packs a 22-bit x at bit 42, a 21-bit y at bit 21 and a 21-bit z at bit 0 into
                // one long. These widths match the Int21x3 bounds in GetPackingMode.
                long encoded = ((long)coordinate[0] & 4194303) << 42 | ((long)coordinate[1] & 2097151) << 21 | (coordinate[2] & 2097151);
                serializer.sjm(coordinateDataType).sjp.Write(encoded);
            }
        }

        return (uint)(serializer.sjm(coordinateDataType).sjr() - initialSizeCoordinates);
    }

    /// <summary>
    /// Writes the first coordinateSize normals into channel 6, so normals must hold at least that
    /// many entries. Each one becomes a short holding x and y in seven bits each, plus a flag at
    /// bit 14 for the sign of z.
    /// </summary>
    public static uint WriteNormalBlock(BufferWriter.BufferStream serializer, Vector32[] normals, int coordinateSize)
    {
        float factor = 63.5f;

        int type = 6;
        long initialSizeNormals = serializer.sjm(type).sjr();

        for (int i = 0; i < coordinateSize; i++)
        {
            // Each component c becomes c * 63.5 + 63.5, so a value in [-1, 1] lands in [0, 127].
            // Example: (0, 0, 1) becomes (63.5, 63.5, 127).
            Vector32 normal = normals[i] != Vector32.nvu() ? Vector32.nxs(normals[i]) * factor + factor : Vector32.nvu();
            // Continuing the example: Math.Round sends 63.5 to 64, so the value is 64 + (64 << 7)
            // = 8256. z = 127 is not below 63.5, so bit 14 stays clear, and DecodeNormal rebuilds
            // a positive z from it.
            int encoded = (int)Math.Round((double)normal.nvq) + ((int)Math.Round((double)normal.nvr) << 7) + (normal.nvs < factor ? 16384 : 0);

            serializer.sjm(type).sjp.Write((short)encoded);
        }
        return (uint)(serializer.sjm(type).sjr() - initialSizeNormals);
    }

    /// <summary>
    /// diff receives the channel-2 sjr value before writing. Each index is cast to byte, so only
    /// its low eight bits are kept.
    /// </summary>
    public static void WriteChannelTwo(BufferWriter.BufferStream serializer, int[] triangleIndices, out long diff)
    {
        int type = 2;
        diff = serializer.sjm(type).sjr();
        for (int i = 0; i < triangleIndices.Length; i++)
        {
            serializer.sjm(type).sjp.Write((byte)triangleIndices[i]);
        }
    }

    /// <summary>
    /// Copies the bytes into channel 0 unchanged.
    /// </summary>
    public static void WriteChannelZero(BufferWriter.BufferStream serializer, byte[] colors)
    {
        int type = 0;
        for (int i = 0; i < colors.Length; i++)
        {
            serializer.sjm(type).sjp.Write(colors[i]);
        }
    }

    /// <summary>
    /// Copies the bytes into channel 1 unchanged.
    /// </summary>
    public static void WriteChannelOne(BufferWriter.BufferStream serializer, byte[] colors)
    {
        int type = 1;
        for (int i = 0; i < colors.Length; i++)
        {
            serializer.sjm(type).sjp.Write(colors[i]);
        }
    }

    /// <summary>
    /// Produced per record by ComputeVertexLayout. Start is where the record's vertices begin in
    /// its packing's running total, Cursor sums the w.cpq steps of earlier records, and Length sums
    /// the gaps between records.
    /// </summary>
    public struct BufferRange
    {
        public uint Cursor;
        public uint Start;
        public uint Length;
    }

    /// <summary>
    /// Tries the narrowest layout first. Int10x10x11 gives y one bit fewer than x and z, and
    /// Int21x3 gives x one bit more than y and z. Example: a maximum x of 1500 fails the first test
    /// but fits Int16x3.
    /// </summary>
    private static PackingMode GetPackingMode(int minx, int maxx, int miny, int maxy, int minz, int maxz)
    {
        if (maxx <= 1023 && minx >= -1024 && maxy <= 511 && miny >= -512 && maxz <= 1023 && minz >= -1024)
        {
            return PackingMode.Int10x10x11;
        }
        if (maxx <= 32767 && minx >= -32768 && maxy <= 32767 && miny >= -32768 && maxz <= 32767 && minz >= -32768)
        {
            return PackingMode.Int16x3;
        }
        if (maxx <= 2097151 && minx >= -2097152 && maxy <= 1048575 && miny >= -1048576 && maxz <= 1048575 && minz >= -1048576)
        {
            return PackingMode.Int21x3;
        }
        // Coordinates past the 21- and 22-bit ranges cannot be packed, so the vertex set is
        // rejected.
        throw new Exception(StringResolver.ResolveString(194203154));
    }

    /// <summary>
    /// Keeps the top five bits of each channel, with green also limited to five bits, so bit 10
    /// stays zero. Example: (255, 128, 0) gives 31 &lt;&lt; 11 | 16 &lt;&lt; 5 = 64000, and
    /// Rgb565ToColor turns that back into (248, 128, 0). A null color yields 0.
    /// </summary>
    public static ushort ToRgb565(Color? color)
    {
        if (color == null)
        {
            return 0;
        }

        ushort red = (ushort)((color.Value.R >> 3) & 31);
        ushort green = (ushort)((color.Value.G >> 3) & 31);
        ushort blue = (ushort)((color.Value.B >> 3) & 31);

        return (ushort)((red << 11) | (green << 5) | blue);
    }

    /// <summary>
    /// A null color packs to 0, the same value as fully transparent black. ArgbToColor reverses
    /// this layout.
    /// </summary>
    public static uint ToArgbPacked(Color? color)
    {
        if (color == null)
        {
            return 0u;
        }
        Color value = color.Value;
        return (uint)(value.A << 24 | value.R << 16 | value.G << 8 | value.B);
    }

    /// <summary>
    /// Drops alpha and keeps red, green and blue in the low 24 bits; a null color gives a zero
    /// value.
    /// </summary>
    public static w.y ToPackedColor(Color? color)
    {
        if (color == null)
        {
            return new w.y(0u);
        }
        Color value = color.Value;
        return new w.y((uint)(value.R << 16 | value.G << 8 | value.B));
    }

    /// <summary>
    /// Wraps the angle into [0, 2π) and maps that range onto the 16-bit range. Example: π becomes
    /// 32768, and UshortToRadians(32768) returns π again.
    /// </summary>
    public static ushort ToAngleUshort(float spotExponent)
    {
        spotExponent %= (float)(2 * Math.PI);
        if (spotExponent < 0)
        {
            spotExponent += (float)(2 * Math.PI);
        }

        return (ushort)((spotExponent) * 65536 / (2 * Math.PI));
    }

    /// <summary>
    /// Copies the struct through unmanaged memory, so the bytes follow the marshalled layout and
    /// size from Marshal.SizeOf rather than the managed layout.
    /// </summary>
    public static byte[] StructToBytes<T>(T structure) where T : struct
    {
        int size = Marshal.SizeOf(structure);
        byte[] byteArray = new byte[size];
        IntPtr p = Marshal.AllocHGlobal(size);
        Marshal.StructureToPtr(structure, p, fDeleteOld: false);
        Marshal.Copy(p, byteArray, 0, size);
        Marshal.FreeHGlobal(p);
        return byteArray;
    }

    /// <summary>
    /// Leaving XmlResolver null keeps external DTDs and entities from being fetched while loading.
    /// The stream is closed once parsed, so callers cannot read it again.
    /// </summary>
    public static XmlConfig ParseXmlDocument(MemoryStream dataStream)
    {
        XmlDocument geometryXmlDocument = new XmlDocument();
        geometryXmlDocument.XmlResolver = null;
        geometryXmlDocument.Load(dataStream);
        dataStream.Close();
        return new XmlConfig(geometryXmlDocument);
    }

    /// <summary>
    /// Extracts the entry named by encodingInfo.Kind, then undoes delta encoding if one is set.
    /// Only after that are Int16x3 data passed to InterleaveThirds, so the two steps run in this
    /// order.
    /// </summary>
    public static MemoryStream OpenDecodedStream(string file, EncodingInfo encodingInfo)
    {
        MemoryStream stream = ZipHelper.ExtractEntryToMemory(file, encodingInfo.Kind);
        if (encodingInfo.DeltaEncoding != default)
        {
            DeltaCodec.DecodeDeltaInPlace(stream, encodingInfo.DeltaEncoding);
        }
        if (encodingInfo.DataEncoding == BimServer.Rendering.DCCommon.DataEncoding.Int16x3)
        {
            DeltaCodec.InterleaveThirds(stream);
        }
        return stream;
    }

    /// <summary>
    /// Assigns every record a BufferRange. Start advances a separate running total for each packing
    /// value, so records sharing a packing sit back to back.
    /// </summary>
    public static BufferRange[] ComputeVertexLayout(in RecordBuffer records, uint totalSize, uint blockSize)
    {
        BufferRange[] result = new BufferRange[records.min];

        // Indexed by packing, so w.cpl must return 0, 1 or 2; any other value throws
        // IndexOutOfRangeException.
        uint[] positions = new uint[3];
        for (uint i = 0u; i < records.min; i++)
        {
            w.ItemRecord data = records[i];
            uint cursorStep = w.cpq(data);
            uint packing = w.cpl(data);
            // size is in the same half units as DecodeVertices' stride, so Start and stride agree.
            // Example: 4 vertices whose w.cpn value is 12 take 24 units.
            uint size = data.cpv * w.cpn(packing) / 2u;

            result[i].Start = positions[packing];
            positions[packing] += size;
            if (i < records.min - 1)
            {
                // When totalSize is zero, no gaps are computed and every Length stays 0.
                if (totalSize != 0u)
                {
                    uint gap = ComputeSegmentOffset(records, i + 1u, blockSize) / 2u - (data.cpt / 2u + size);
                    result[i + 1].Length = result[i].Length + gap;
                }
                result[i + 1].Cursor = result[i].Cursor + cursorStep;
            }
        }

        return result;
    }

    /// <summary>
    /// Decodes entry.cpv vertices starting at range.Start, stepping by the same half-unit stride
    /// that ComputeVertexLayout used, with header.cqn as the origin.
    /// </summary>
    private static void DecodeVertices(in ama buffer, in w.RecordStruct header, in w.ItemRecord entry, BufferRange range, float sine, float cosine, out Vector32[] vertices)
    {
        uint packing = w.cpl(entry);
        uint stride = w.cpn(packing) / 2u;
        vertices = new Vector32[(int)entry.cpv];
        for (uint i = 0u; i < entry.cpv; i++)
        {
            uint position = range.Start + i * stride;
            vertices[i] = DecodeVertex(in buffer, position, header.cqn, (PackingMode)packing, sine, cosine);
        }
    }

    /// <summary>
    /// Fills entry.cpx triangles in five runs: strip triangles, strip quads, explicit quads and
    /// explicit triangles read from buffer, and tail quads counted down from the last vertex.
    /// Explicit data is read backwards from its last byte, and the high bit of each byte is masked
    /// off, so a vertex id ranges from 0 to 127.
    /// </summary>
    public static void BuildTriangleIndices(in IReadOnlyList<byte> buffer, in w.ItemRecord entry, int startOffset, out int[] indices)
    {
        int k = 0;
        indices = new int[entry.cpx * 3];
        // Each explicit quad covers two triangles and takes 4 bytes, and each explicit triangle
        // takes 3 bytes; adding the total moves startOffset to the final byte.
        int numberOfBytes = (entry.cqc - entry.cqb) / 2 * 4 + (entry.cqa - entry.cqc) * 3;
        startOffset += numberOfBytes - 1;
        // The low seven bits of cpz count the strip triangles; ReadEdgeFlags uses bit 7.
        int numTriangleStrip = entry.cpz & 127;
        for (int indexOffset = 0; indexOffset < numTriangleStrip; ++indexOffset)
        {
            // Winding alternates so adjacent strip triangles keep one orientation. Example: three
            // strip triangles give (0,1,2), (2,1,3) and (2,3,4).
            int value1 = (indexOffset % 2 == 0) ? (indexOffset) : (indexOffset + 1);
            int value2 = (indexOffset % 2 == 0) ? (indexOffset + 1) : (indexOffset);
            int value3 = indexOffset + 2;
            indices[k++] = value1;
            indices[k++] = value2;
            indices[k++] = value3;
        }
        // Strip quads start right after the strip's last vertex, numTriangleStrip + 2, and use
        // four fresh vertices each, giving triangles (a, a+1, a+2) and (a+2, a+1, a+3).
        int numStripQuads = (entry.cqb - numTriangleStrip) / 2;
        for (int quadIndex = 0; quadIndex < numStripQuads; ++quadIndex)
        {
            int idA = numTriangleStrip + 2 + quadIndex * 4;
            indices[k++] = idA;
            indices[k++] = idA + 1;
            indices[k++] = idA + 2;

            indices[k++] = idA + 2;
            indices[k++] = idA + 1;
            indices[k++] = idA + 3;
        }
        // Each quad reads 4 bytes going backwards and splits into (A, B, C) and (C, B, D).
        int numQuads = (entry.cqc - entry.cqb) / 2;
        for (int quadIndex = 0; quadIndex < numQuads; ++quadIndex)
        {
            int idA = buffer[startOffset - quadIndex * 4] & 127;
            int idB = buffer[startOffset - quadIndex * 4 - 1] & 127;
            int idC = buffer[startOffset - quadIndex * 4 - 2] & 127;
            int idD = buffer[startOffset - quadIndex * 4 - 3] & 127;

            indices[k++] = idA;
            indices[k++] = idB;
            indices[k++] = idC;

            indices[k++] = idC;
            indices[k++] = idB;
            indices[k++] = idD;
        }
        // Triangles follow all quad bytes, 3 bytes each, still read backwards.
        int numTriangles = (entry.cqa - entry.cqc);
        int startOffsetTriangles = numQuads * 4;
        for (int triangleIndex = 0; triangleIndex < numTriangles; ++triangleIndex)
        {
            int idA = buffer[startOffset - startOffsetTriangles - triangleIndex * 3] & 127;
            int idB = buffer[startOffset - startOffsetTriangles - triangleIndex * 3 - 1] & 127;
            int idC = buffer[startOffset - startOffsetTriangles - triangleIndex * 3 - 2] & 127;

            indices[k++] = idA;
            indices[k++] = idB;
            indices[k++] = idC;
        }
        // Tail quads take vertex ids downward from cpv - 1, four per quad, reversing the
        // strip-quad pattern.
        int numTailQuads = ((int)entry.cpx - entry.cqa) / 2;
        for (int vertexIndex = 0; vertexIndex < numTailQuads; ++vertexIndex)
        {
            int idA = (int)entry.cpv - 1 - vertexIndex * 4;
            indices[k++] = idA;
            indices[k++] = idA - 1;
            indices[k++] = idA - 2;

            indices[k++] = idA - 2;
            indices[k++] = idA - 1;
            indices[k++] = idA - 3;
        }
    }

    /// <summary>
    /// Writes entry.cpz consecutive pairs (i, i + 1) first, then entry.cqa pairs read backwards
    /// from buffer. Unlike the triangle reader, these bytes are not masked, so ids up to 255 pass
    /// through.
    /// </summary>
    public static void BuildLineIndices(in IReadOnlyList<byte> buffer, in w.ItemRecord entry, int startOffset, out int[] edges)
    {
        int k = 0;
        edges = new int[entry.cpx * 2];
        int numberOfBytes = entry.cqa * 2;
        startOffset += numberOfBytes - 1;
        int numOutlines = entry.cpz;
        for (int outlineIndex = 0; outlineIndex < numOutlines; ++outlineIndex)
        {
            int startIndex = outlineIndex;
            int endIndex = outlineIndex + 1;
            edges[k++] = startIndex;
            edges[k++] = endIndex;
        }

        for (int vertexIndex = 0; vertexIndex < numberOfBytes / 2; ++vertexIndex)
        {
            int idA = buffer[startOffset - vertexIndex * 2];
            int idB = buffer[startOffset - vertexIndex * 2 - 1];

            edges[k++] = idA;
            edges[k++] = idB;
        }
    }

    /// <summary>
    /// Gives one flag per triangle, in the same run order as BuildTriangleIndices. Strip triangles
    /// share bit 7 of cpz, strip quads are false and tail quads are true, while explicit triangles
    /// take bit 7 of a byte in buffer.
    /// </summary>
    public static void ReadEdgeFlags(in IReadOnlyList<byte> buffer, in w.ItemRecord entry, int startOffset, out bool[] materialFlags)
    {
        materialFlags = new bool[(int)entry.cpx];
        int numberOfBytes = (entry.cqc - entry.cqb) / 2 * 4 + (entry.cqa - entry.cqc) * 3;
        startOffset += numberOfBytes - 1;
        int numTriangleStrip = entry.cpz & 127;
        bool mtl = ((entry.cpz & 128) != 0);
        for (int i = 0; i < numTriangleStrip; i++)
        {
            materialFlags[i] = mtl;
        }

        for (int i = numTriangleStrip; i < entry.cqb; i++)
        {
            materialFlags[i] = false;
        }

        for (int i = entry.cqb; i < entry.cqc; i++)
        {
            // Each quad's 4 bytes serve two triangles, so stepping 2 bytes reads the flag from the
            // quad's first byte and then its third, idA and idC.
            bool b = (buffer[startOffset - (i - entry.cqb) * 2] & 128) != 0;
            materialFlags[i] = b;
        }
        int startTriangleOffset = (entry.cqc - entry.cqb) / 2 * 4;
        for (int i = entry.cqc; i < entry.cqa; i++)
        {
            // Each explicit triangle's flag is the high bit of its first byte, idA in
            // BuildTriangleIndices.
            int idx = startOffset - startTriangleOffset - 3 * (i - entry.cqc);
            bool b = (buffer[idx] & 128) != 0;
            materialFlags[i] = b;
        }
        for (int i = entry.cqa; i < entry.cpx; i++)
        {
            materialFlags[i] = true;
        }
    }

    /// <summary>
    /// Unpacks one vertex at position, undoes quantization with 0.0005 (the inverse of 2000) and
    /// adds origin. When cosine is not 1, it also rotates about the y axis.
    /// </summary>
    public static Vector32 DecodeVertex(in ama buffer, uint position, w.aa origin, PackingMode packingMode, float sine, float cosine)
    {
        float scale = 0.0005f;
        int x, y, z;
        if (packingMode == PackingMode.Int10x10x11)
        {
            // Two 16-bit words: the low one holds z in bits 0-10 and the low five bits of y, and
            // the high one holds the top five bits of y and x.
            int low = buffer[position];
            short high = buffer[position + 1u];
            x = high >> 5 & 2047;
            y = (high & 31) << 5 | low >> 11 & 31;
            z = low & 2047;
            // The shift pairs sign-extend 11, 10 and 11 bits. Example: a stored x of 2047 becomes
            // -1.
            x = x << 21 >> 21;
            y = y << 22 >> 22;
            z = z << 21 >> 21;
        }
        else if (packingMode == PackingMode.Int16x3)
        {
            x = buffer[position];
            y = buffer[position + 1u];
            z = buffer[position + 2u];
        }
        else
        {
            // Four words hold z in bits 0-20, y in bits 21-41 and x in bits 42-63, matching
            // WriteIndexBlock's Int21x3 layout; the shifts below sign-extend to 22, 21 and 21
            // bits.
            int word0 = buffer[position];
            int word1 = buffer[position + 1u];
            int word2 = buffer[position + 2u];
            x = buffer[position + 3u] << 6 | word2 >> 10 & 63;
            y = (word2 & 1023) << 11 | word1 >> 5 & 2047;
            z = (word1 & 31) << 16 | word0 & 65535;
            x = x << 10 >> 10;
            y = y << 11 >> 11;
            z = z << 11 >> 11;
        }
        // Only the origin-relative part is rotated, and the scaled origin is added afterwards,
        // unrotated.
        if (cosine != 1f)
        {
            Vector32 vertex = new Vector32(x, y, z) * scale;
            float rotatedX = vertex.nvq * cosine + vertex.nvs * sine;
            float rotatedZ = -vertex.nvq * sine + vertex.nvs * cosine;
            vertex.nvq = rotatedX;
            vertex.nvs = rotatedZ;
            return vertex + new Vector32(origin.cqj, origin.cqk, origin.cql) * scale;
        }
        // Without rotation, the origin is added in integer units before scaling.
        x += origin.cqj;
        y += origin.cqk;
        z += origin.cql;
        return new Vector32(x, y, z) * scale;
    }

    /// <summary>
    /// Reverses WriteNormalBlock: x and y come from two 7-bit fields mapped back to [-1, 1], and z
    /// is rebuilt so the vector has unit length. Here offset plays the cosine role and scale the
    /// sine role in the same y-axis rotation as DecodeVertex.
    /// </summary>
    public static Vector32 DecodeNormal(in ama r, uint pageFilePos, float scale, float offset)
    {
        short encoded = r[pageFilePos];
        // Example: a field of 127 gives 127 / 63.5 - 1 = 1, and 0 gives -1.
        Vector32 normal = new Vector32((encoded & 127) / 63.5f - 1f, (encoded >> 7 & 127) / 63.5f - 1f, 0f);
        float uLength = normal.nxq(normal);
        if (uLength > 1f)
        {
            normal = normal.nxs();
        }
        else
        {
            // uLength is used as the squared x-y length: z is the remaining square root, negated
            // when bit 14 is set.
            normal.nvs = (float)Math.Sqrt(1f - uLength) * (((encoded & 16384) != 0) ? (-1) : 1);
        }
        // An offset of 1 is taken to mean no rotation, so scale is ignored in that case.
        if (offset != 1f)
        {
            float x = normal.nvq * offset + normal.nvs * scale;
            float z = -normal.nvq * scale + normal.nvs * offset;
            normal.nvq = x;
            normal.nvs = z;
        }
        return normal;
    }

    /// <summary>
    /// Shifts each 5-bit field back up by three, so the low three bits of each channel are zero and
    /// alpha is always 255.
    /// </summary>
    public static Color Rgb565ToColor(ushort color)
    {
        int encodedR = color >> 11 & 31;
        int encodedG = color >> 5 & 31;
        int encodedB = color & 31;
        return Color.FromArgb(255, encodedR << 3, encodedG << 3, encodedB << 3);
    }

    /// <summary>
    /// Reverses ToArgbPacked, splitting the four bytes out from high to low.
    /// </summary>
    public static Color ArgbToColor(uint color)
    {
        uint alpha = color >> 24;
        uint red = (color >> 16) & byte.MaxValue;
        uint green = (color >> 8) & byte.MaxValue;
        uint blue = color & byte.MaxValue;
        return Color.FromArgb((int)alpha, (int)red, (int)green, (int)blue);
    }

    /// <summary>
    /// Places the byte in the top eight bits over diffuse.cqg(); Color.FromArgb reads the result as
    /// packed ARGB, so the byte becomes alpha.
    /// </summary>
    public static Color WithAlpha(w.y diffuse, byte alphaOrOpacity)
    {
        return Color.FromArgb(alphaOrOpacity << 24 | diffuse.cqg());
    }

    /// <summary>
    /// Inverse of ToAngleUshort: 65536 steps span one full turn.
    /// </summary>
    public static double UshortToRadians(ushort encodedSpotExponent)
    {
        return encodedSpotExponent * Math.PI * 2 / 65536;
    }

    /// <summary>
    /// bytes must hold at least Marshal.SizeOf&lt;T&gt;() bytes, or Marshal.Copy throws; any extra
    /// bytes are ignored.
    /// </summary>
    public static T BytesToStruct<T>(byte[] bytes) where T : struct
    {
        int size = Marshal.SizeOf<T>();
        IntPtr p = Marshal.AllocHGlobal(size);
        Marshal.Copy(bytes, 0, p, size);
        T structure = Marshal.PtrToStructure<T>(p);
        Marshal.FreeHGlobal(p);
        return structure;
    }

    /// <summary>
    /// Returns null when the file is missing. Otherwise it reads the XML descriptor, opens six
    /// decoded streams named by its nodes and passes their wrappers, together with transform, the
    /// descriptor's Limit and onDrawCall, to osk, returning osk's list.
    /// </summary>
    public static List<ModelXmlCodec.MeshGroup> LoadArchiveEntries(string file, Transform transform, Action<ModelXmlCodec.DrawCall> onDrawCall)
    {
        if (!File.Exists(file))
        {
            return null;
        }
        List<ModelXmlCodec.MeshGroup> result = new List<ModelXmlCodec.MeshGroup>();
        // A missing descriptor entry is reported by throwing, not by returning null.
        using (MemoryStream inputStream = ZipHelper.ExtractEntryToMemory(file, StringResolver.ResolveString(194123418)))
        {
            if (inputStream == null)
            {
                throw new Exception(StringResolver.ResolveString(194203392) + file);
            }

            XmlConfig xmlReader = ParseXmlDocument(inputStream);

            // Each stream is opened just before its using block, so all six are disposed in
            // reverse order however the block is left.
            MemoryStream recordsStream = OpenDecodedStream(file, xmlReader.GetNode(StringResolver.ResolveString(194125765)));
            using (recordsStream)
            {
                MemoryStream unionStream = OpenDecodedStream(file, xmlReader.GetNode(StringResolver.ResolveString(194125781)));
                using (unionStream)
                using (MemoryStream rawStream = OpenDecodedStream(file, xmlReader.GetNode(StringResolver.ResolveString(194121938))))
                {
                    MemoryStream firstChannel = OpenDecodedStream(file, xmlReader.GetNode(StringResolver.ResolveString(194125817)));
                    using (firstChannel)
                    {
                        MemoryStream secondChannel = OpenDecodedStream(file, xmlReader.GetNode(StringResolver.ResolveString(194125797)));
                        using (secondChannel)
                        {
                            MemoryStream thirdChannel = OpenDecodedStream(file, xmlReader.GetNode(StringResolver.ResolveString(194125713)));
                            using (thirdChannel)
                            {
                                RecordBuffer records = new RecordBuffer(ref recordsStream);
                                UnionBuffer unions = new UnionBuffer(ref unionStream);
                                // GetBuffer returns the stream's backing array, so the section's
                                // rjf and rjg values bound the slice taken as raw data.
                                ArraySegment<byte> rawData = new ArraySegment<byte>(rawStream.GetBuffer(), xmlReader.GetSection(StringResolver.ResolveString(194121938)).rjf(), xmlReader.GetSection(StringResolver.ResolveString(194121938)).rjg());
                                ama[] channels = new ama[] { new ama(ref firstChannel), new ama(ref secondChannel), new ama(ref thirdChannel) };
                                result = osk(ref rawData, ref channels, ref records, ref unions, transform, xmlReader.Limit, onDrawCall);
                            }
                        }
                    }
                }
            }
        }
        return result;
    }
}
