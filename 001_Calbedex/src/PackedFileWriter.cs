/*
 * Writes a binary file made of a fixed 4-byte marker, a FileHeader marshalled to bytes, an
 * optional ExtendedHeader and a raw payload. The header structs use sequential layout with 4-byte
 * packing, so their marshalled size is the sum of their uint fields. The extended header is
 * written only when the version flags and magic value both match. A failed write removes the
 * partial file before the exception propagates.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

public sealed partial class PackedFileWriter
{
    /// <summary>
    /// Has 31 uint fields: seven leading fields, eleven offsets, the eight-field VersionInfo and
    /// five more offsets. These marshal to 31 × 4 = 124 bytes, the value the constructor stores in
    /// HeaderSize.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct FileHeader
    {
        public uint HeaderSize;
        public uint Flags;
        public uint Reserved1;
        public uint Reserved2;
        public uint Reserved3;
        public uint Reserved4;
        public uint Reserved5;

        public uint Offset1;
        public uint Offset2;
        public uint Offset3;
        public uint Offset4;
        public uint Offset5;
        public uint Offset6;
        public uint Offset7;
        public uint Offset8;
        public uint Offset9;
        public uint Offset10;
        public uint Offset11;

        public VersionInfo Version;

        public uint Offset12;
        public uint Offset13;
        public uint Offset14;
        public uint Offset15;
        public uint Offset16;
    }

    /// <summary>
    /// Five uints, which marshal to 20 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct ExtendedHeader
    {
        public uint Field1;
        public uint Field2;
        public uint Field3;
        public uint Field4;
        public uint Field5;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct VersionInfo
    {
        public uint VersionField1;
        public uint VersionFlags;
        public uint VersionMagic;
        public uint VersionField4;
        public uint VersionField5;
        public uint VersionField6;
        public uint VersionField7;
        public uint VersionField8;
    }

    public FileHeader Header;

    public ExtendedHeader ExtendedHeaderData;

    public byte[] Payload;

    public PackedFileWriter()
    {
        // HeaderSize matches the marshalled FileHeader size. The offsets already default to zero
        // in a fresh struct and are set to zero explicitly here.
        Header.HeaderSize = 124u;
        Header.Offset1 = 0u;
        Header.Offset2 = 0u;
        Header.Offset3 = 0u;
        Header.Offset4 = 0u;
        Header.Offset5 = 0u;
        Header.Offset6 = 0u;
        Header.Offset7 = 0u;
        Header.Offset8 = 0u;
        Header.Offset9 = 0u;
        Header.Offset10 = 0u;
        Header.Offset11 = 0u;
        Header.Offset12 = 0u;
        Header.Offset13 = 0u;
        Header.Offset14 = 0u;
        Header.Offset15 = 0u;
        Header.Offset16 = 0u;
    }

    public void Save(string path)
    {
        // Both conditions are required: the 4 bit of VersionFlags must be set and VersionMagic
        // must equal the expected constant. Otherwise only the main header precedes the payload.
        bool hasExtended = (Header.Version.VersionFlags & 4u) > 0u && Header.Version.VersionMagic == 808540228u;
        byte[] header = ToBytes(Header);
        byte[] extended = hasExtended ? ToBytes(ExtendedHeaderData) : null;
        try
        {
            using (Stream file = File.Create(path))
            using (var bar = new BinaryWriter(file))
            {
                // BinaryWriter writes the uint marker little-endian, ahead of the header bytes.
                bar.Write(542327876u);
                bar.Write(header);
                if (hasExtended) bar.Write(extended);
                bar.Write(Payload);
            }
        }
        catch (Exception)
        {
            // Removes whatever was written, for example when Payload is null and Write throws,
            // then rethrows the original exception.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            throw;
        }
    }


    /// <summary>template method marshalling a struct to bytes</summary>
    /// <param name="s"></param>
    /// <returns></returns>
    private static byte[] ToBytes<T>(T s) where T : struct
    {
        // Marshal.SizeOf gives the unmanaged size, so a FileHeader yields a 124-byte array.
        var len = Marshal.SizeOf(s);
        var arr = new byte[len];
        var ptr = Marshal.AllocHGlobal(len);

        Marshal.StructureToPtr(s, ptr, false);
        Marshal.Copy(ptr, arr, 0, len);
        Marshal.FreeHGlobal(ptr);

        return arr;
    }

    /// <summary>
    /// Reverses ToBytes; arr must hold at least Marshal.SizeOf&lt;T&gt;() bytes.
    /// </summary>
    private static T FromBytes<T>(byte[] arr) where T : struct
    {
        var ptr = Marshal.AllocHGlobal(arr.Length);
        Marshal.Copy(arr, 0, ptr, arr.Length);
        var s = Marshal.PtrToStructure<T>(ptr);
        Marshal.FreeHGlobal(ptr);
        return s;
    }
}
