using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// Reads a file Save wrote (DdsReader.Load opens a DDS file through it): the leading marker, the
/// header, the extended header when Save would write it, then the rest as the payload.
/// </summary>
public sealed partial class PackedFileWriter
{
    public PackedFileWriter(string path)
    {
        using (var reader = new BinaryReader(File.OpenRead(path)))
        {
            reader.ReadUInt32();
            Header = FromBytes<FileHeader>(reader.ReadBytes(Marshal.SizeOf(typeof(FileHeader))));
            if ((Header.Version.VersionFlags & 4u) > 0u && Header.Version.VersionMagic == 808540228u)
            {
                ExtendedHeaderData = FromBytes<ExtendedHeader>(reader.ReadBytes(Marshal.SizeOf(typeof(ExtendedHeader))));
            }
            Payload = reader.ReadBytes((int)(reader.BaseStream.Length - reader.BaseStream.Position));
        }
    }
}
