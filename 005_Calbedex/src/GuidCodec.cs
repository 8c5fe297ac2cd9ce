/*
 * Converts a GUID to and from a 22-character text form of six base-64 chunks, one of 2 characters
 * then five of 4, using a 64-character alphabet loaded from the resource cache. Formatting splits
 * the GUID's 128 bits into six numbers (8 bits, then five of 24 bits) and EncodeChunk writes each
 * as digits; parsing decodes each chunk with DecodeChunk and rebuilds the fields with the inverse
 * arithmetic.
 */
using System;
using System.Text;

/// <summary>
/// Converts between GUIDs and their 22 character compressed form.
/// </summary>
internal static class GuidCodec
{
    private static string alphabet = ResourceStringCache.GetString(-1250908835);

    public static Guid ParseCompressedGuid(string value)
    {
        uint[] parts = new uint[6];
        if (value == null)
        {
            return Guid.Empty;
        }

        // Text containing the cached marker string is handed straight to the Guid string
        // constructor instead of being decoded.
        if (value.Contains(ResourceStringCache.GetString(-1250908884)))
        {
            return new Guid(value);
        }

        value = value.Trim('\'');
        if (value.Length != 22)
        {
            throw new ArgumentException(ResourceStringCache.GetString(-1250908780) + value);
        }

        int offset = 0;
        int length = 2;
        for (int i = 0; i < 6; i++)
        {
            string chunk = value.Substring(offset, length);
            offset += length;
            length = 4;
            parts[i] = DecodeChunk(chunk);
        }

        // Inverse of the split in FormatCompressedGuid: parts[0] is Data1's top byte and parts[1]
        // its low 24 bits, parts[2] holds Data2 above Data3's high byte, and parts[3] holds
        // Data3's low byte above GUID bytes 8 and 9.
        uint data1 = parts[0] * 16777216u + parts[1];
        ushort data2 = (ushort)(parts[2] / 256u);
        ushort data3 = (ushort)(parts[2] % 256u * 256u + parts[3] / 65536u);
        byte b0 = (byte)(parts[3] / 256u % 256u);
        byte b1 = (byte)(parts[3] % 256u);
        byte b2 = (byte)(parts[4] / 65536u);
        byte b3 = (byte)(parts[4] / 256u % 256u);
        byte b4 = (byte)(parts[4] % 256u);
        byte b5 = (byte)(parts[5] / 65536u);
        byte b6 = (byte)(parts[5] / 256u % 256u);
        byte b7 = (byte)(parts[5] % 256u);
        return new Guid(data1, data2, data3, b0, b1, b2, b3, b4, b5, b6, b7);
    }

    public static string FormatCompressedGuid(Guid guid)
    {
        uint[] parts = new uint[6];
        byte[] bytes = guid.ToByteArray();
        uint data1 = BitConverter.ToUInt32(bytes, 0);
        ushort data2 = BitConverter.ToUInt16(bytes, 4);
        ushort data3 = BitConverter.ToUInt16(bytes, 6);

        parts[0] = data1 / 16777216u;
        parts[1] = data1 % 16777216u;
        parts[2] = data2 * 256u + (uint)(data3 / 256);
        parts[3] = (uint)(data3 % 256 * 65536) + bytes[8] * 256u + bytes[9];
        parts[4] = bytes[10] * 65536u + bytes[11] * 256u + bytes[12];
        parts[5] = bytes[13] * 65536u + bytes[14] * 256u + bytes[15];

        StringBuilder builder = new StringBuilder();
        int length = 2;
        for (int i = 0; i < 6; i++)
        {
            builder.Append(EncodeChunk(parts[i], length));
            length = 4;
        }
        return builder.ToString();
    }

    private static string EncodeChunk(uint value, int length)
    {
        char[] chars = new char[length];
        uint remaining = value;
        for (int i = 0; i < length; i++)
        {
            // Digits are filled from the right, least significant first; e.g. value 65 with length
            // 2 becomes alphabet[1] followed by alphabet[1].
            chars[length - i - 1] = alphabet[(int)(remaining % 64u)];
            remaining /= 64u;
        }

        // Anything left means the value needs more digits than length allows.
        if (remaining != 0u)
        {
            throw new ArgumentException(ResourceStringCache.GetString(-1250908747));
        }
        return new string(chars);
    }

    private static uint DecodeChunk(string chunk)
    {
        int length = chunk.Length;
        if (length > 4)
        {
            throw new ArgumentException(ResourceStringCache.GetString(-1250908717));
        }

        uint result = 0u;
        for (int i = 0; i < length; i++)
        {
            int index = -1;
            // Linear search of the alphabet; a character absent from it makes the whole chunk
            // invalid.
            for (int j = 0; j < 64; j++)
            {
                if (alphabet[j] == chunk[i])
                {
                    index = j;
                    break;
                }
            }

            if (index == -1)
            {
                throw new ArgumentException(ResourceStringCache.GetString(-1250908717));
            }
            result = (uint)(result * 64u + index);
        }
        return result;
    }
}
