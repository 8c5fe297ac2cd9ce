using System;
using System.Text;

/// <summary>
/// A component's guid as text and in the 22-character IFC form (base-64 alphabet of the IFC
/// standard).
/// </summary>
internal static class GuidFormatter
{
    private const string Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$";

    public static string GetComponentGuid(Guid guid) => ToIfcGuid(guid);

    public static string ToIfcGuid(Guid guid)
    {
        byte[] b = Bytes(guid);
        var sb = new StringBuilder(22);
        Append(sb, b[0], 2);
        for (int i = 1; i < 16; i += 3)
            Append(sb, (b[i] << 16) | (b[i + 1] << 8) | b[i + 2], 4);
        return sb.ToString();
    }

    public static Guid FromIfcGuid(string ifcGuid)
    {
        byte[] b = new byte[16];
        b[0] = (byte)Value(ifcGuid, 0, 2);
        for (int i = 0; i < 5; i++)
        {
            int v = Value(ifcGuid, 2 + i * 4, 4);
            b[1 + i * 3] = (byte)(v >> 16); b[2 + i * 3] = (byte)(v >> 8); b[3 + i * 3] = (byte)v;
        }
        // Back from the big-endian order of the IFC form to the order Guid(byte[]) takes.
        Array.Reverse(b, 0, 4); Array.Reverse(b, 4, 2); Array.Reverse(b, 6, 2);
        return new Guid(b);
    }

    private static byte[] Bytes(Guid guid)
    {
        byte[] b = guid.ToByteArray();
        Array.Reverse(b, 0, 4); Array.Reverse(b, 4, 2); Array.Reverse(b, 6, 2);
        return b;
    }

    private static void Append(StringBuilder sb, int value, int digits)
    {
        var c = new char[digits];
        for (int i = digits - 1; i >= 0; i--) { c[i] = Chars[value % 64]; value /= 64; }
        sb.Append(c);
    }

    private static int Value(string s, int start, int digits)
    {
        int v = 0;
        for (int i = start; i < start + digits; i++) v = v * 64 + Chars.IndexOf(s[i]);
        return v;
    }
}
