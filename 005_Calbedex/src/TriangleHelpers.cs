/*
 * Reads fields of packed 16-byte edge records: rotation, curved and long-edge bits from flags, a
 * byte offset scaled by kind, a span from three index bytes, and an index aligned within a block.
 * Also defines the record layouts, a 24-bit packed integer, an integer vector quantised from
 * floats, and a view that overlays one array reference as both bytes and records.
 */
using System;
using System.Runtime.InteropServices;

internal static class TriangleHelpers {
    public static uint GetRotation(EdgeRecord record) {
        // The low two flag bits give a rotation of 0 to 3.
        return (uint) (record.flags & 3);
    }

    public static bool IsCurved(EdgeRecord record) {
        return (record.flags & 4) > 0;
    }

    public static uint ComputeIndexOffset(uint value) {
        // For example, rotation 3 gives 4 + 3 * 2 = 10, so ComputeByteOffset for kind 5 gives 50.
        return (uint) (4 + (int) value * 2);
    }

    public static uint ComputeByteOffset(EdgeRecord record) {
        return record.kind * ComputeIndexOffset(GetRotation(record));
    }

    public static bool IsLongEdge(EdgeRecord record) {
        return (record.flags & 8) != 0;
    }

    public static uint GetSpan(EdgeRecord record) {
        if (IsLongEdge(record)) {
            // Long edges count two units per index from mid to end; if endIndex is below midIndex
            // the unsigned subtraction wraps.
            return (record.endIndex - (uint) record.midIndex) * 2u;
        }

        // The division truncates, e.g. start 2, mid 7, end 10 gives head 5 / 2 * 4 = 8, tail 3 * 3
        // = 9, span 17.
        int head = (record.midIndex - record.startIndex) / 2 * 4;
        int tail = (record.endIndex - record.midIndex) * 3;
        return (uint) (head + tail);
    }

    public static uint ComputeRemainder(EdgeRecord record) {
        return record.offset - GetSpan(record);
    }

    public static uint ComputeAdjustedIndex(EdgeRecord current, EdgeRecord other, uint blockSize) {
        bool evenAligned = (other.flags & 3) != 1 || other.kind % 2 == 0;
        bool curved = IsCurved(other);

        uint currentBlock = current.offset / blockSize;
        uint otherBlock = other.offset / blockSize;

        // Offsets in different blocks give the start of the current block; otherwise the remainder
        // is used. A blockSize of 0 throws DivideByZeroException.
        uint result = currentBlock != otherBlock ? currentBlock * blockSize : ComputeRemainder(current);

        if (evenAligned == curved) {
            result &= 0xFFFFFFFCu;
        } else {
            result &= 0xFFFFFFFEu;
            if ((result & 3u) == 0u) {
                result -= 2u;
            }
        }

        return result;
    }

    public struct IntVector3 {
        public int X;
        public int Y;
        public int Z;

        public IntVector3(int x, int y, int z) {
            X = x;
            Y = y;
            Z = z;
        }

        public IntVector3(Vector3F vector, float scale = 0.0005f) {
            // Each unit is one scale step, e.g. 1.0 with the default 0.0005 becomes 2000;
            // Scale(0.0005f) maps it back.
            X = (int) Math.Round((double) (vector.X / scale));
            Y = (int) Math.Round((double) (vector.Y / scale));
            Z = (int) Math.Round((double) (vector.Z / scale));
        }

        public Vector3F Scale(float factor) {
            return new Vector3F(X * factor, Y * factor, Z * factor);
        }
    }

    public struct PackedBytes {
        private byte low;
        private byte middle;
        private byte high;

        /// <summary>
        /// Only the low 24 bits survive, e.g. 0x12345678 reads back from ToInt24 as 0x345678.
        /// </summary>
        public PackedBytes(uint value) {
            low = (byte) (value & 255u);
            middle = (byte) (value >> 8 & 255u);
            high = (byte) (value >> 16 & 255u);
        }

        public int ToInt24() {
            return (high << 16) + (middle << 8) + low;
        }
    }

    /// <summary>
    /// Both fields share offset 0, so one array reference reads as bytes or as records.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 2)]
    internal sealed class ByteArrayView {
        [FieldOffset(0)]
        public byte[] rawBytes;

        [FieldOffset(0)]
        public readonly EdgeRecord[] records;
    }

    /// <summary>
    /// Size fixes each record at 16 bytes, matching the records' byte layout in the raw array.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4, Size = 16)]
    public struct EdgeRecord {
        public uint offset;
        public PackedBytes packed;
        public byte kind;
        public ushort index;
        public byte group;
        public byte flags;
        public byte priority;
        public byte endIndex;
        public byte startIndex;
        public byte midIndex;
    }

    /// <summary>
    /// Size fixes each vertex record at 24 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4, Size = 24)]
    public struct VertexRecord {
        public IntVector3 position;
        public uint hash;
        public PackedBytes color;
        public byte opacity;
        public ushort material;
        public ushort layer;
    }
}
