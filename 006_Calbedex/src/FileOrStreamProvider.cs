/*
 * Presents a fixed list of named entries, backed either by files on disk or by caller-supplied
 * streams, through IComSettingsStore, which queries them by index. Either constructor flattens a
 * name-keyed dictionary into parallel arrays that share one index, and records in kind which array
 * it filled. The other array stays null. GetFileProperty reports each entry's path, size,
 * attributes and times, __n7a412c8cbac7d26451fca5b2 hands out a ComStreamWrapper over its content,
 * and Dispose closes caller-supplied streams.
 */
using System;
using System.IO;
using System.Collections.Generic;
internal sealed class FileOrStreamProvider : IComSettingsStore, System.IDisposable
{
    public System.IO.FileInfo[] Files;

    public System.IO.Stream[] Streams;

    public string[] Names;

    public int Count;

    /// <summary>
    /// Chooses whether Files or Streams answers each index lookup. Only the constructors set it.
    /// </summary>
    private SourceKind kind;

    public FileOrStreamProvider(System.Collections.Generic.Dictionary<string, System.IO.FileInfo> files)
    {
        Names = new string[files.Count];
        Files = new System.IO.FileInfo[files.Count];
        int index = 0;
        // Dictionary enumeration order fixes each entry's index, and Names[i] pairs with Files[i].
        foreach (System.Collections.Generic.KeyValuePair<string, System.IO.FileInfo> entry in files)
        {
            Names[index] = entry.Key;
            Files[index] = entry.Value;
            index++;
        }
        Count = files.Count;
        kind = SourceKind.Files;
    }

    public FileOrStreamProvider(System.Collections.Generic.Dictionary<string, System.IO.Stream> streams)
    {
        Names = new string[streams.Count];
        Streams = new System.IO.Stream[streams.Count];
        Count = Names.Length;
        int index = 0;
        foreach (System.Collections.Generic.KeyValuePair<string, System.IO.Stream> entry in streams)
        {
            Names[index] = entry.Key;
            Streams[index] = entry.Value;
            index++;
        }
        kind = SourceKind.Streams;
    }

    public void Dispose()
    {
        if (kind == SourceKind.Files)
        {
            return;
        }
        System.IO.Stream[] array = Streams;
        for (int i = 0; i < array.Length; i++)
        {
            System.IO.Stream stream = array[i];
            // Each caller-supplied stream is flushed and then closed, so none can be reused after
            // Dispose.
            stream.Flush();
            stream.Close();
        }
    }

    public void ResetSize(ulong size)
    {
    }

    public void ReadPosition([System.Runtime.InteropServices.In] ref ulong position)
    {
    }

    /// <summary>
    /// Every index gets the same answer: both flags set to 1, indexInArchive set to uint.MaxValue,
    /// and status 0.
    /// </summary>
    public int SetDefaults(uint index, ref int newData, ref int newProperties, ref uint indexInArchive)
    {
        newData = 1;
        newProperties = 1;
        indexInArchive = uint.MaxValue;
        return 0;
    }

    public int GetFileProperty(uint index, FileProperty property, ref FileInfoBuffer value)
    {
        // Each case sets a tag in pfw and one matching value field. Name, Extension, PackedSize
        // and unlisted properties leave value untouched, and 0 is returned in every case. An index
        // at or past Count throws IndexOutOfRangeException.
        switch (property)
        {
            case FileProperty.IsDirectory:
                value.pfw = 11;
                value.pgd = 0uL;
                break;
            case FileProperty.IsAnti:
                value.pfw = 11;
                value.pgd = 0uL;
                break;
            case FileProperty.Path:
                value.pfw = 8;
                string name = Names[(int)index];
                // StringToBSTR allocates unmanaged memory that this method never frees.
                value.pfz = System.Runtime.InteropServices.Marshal.StringToBSTR(name);
                break;
            case FileProperty.Size:
                value.pfw = 21;
                // A stream entry must support Length, or NotSupportedException is thrown.
                value.pgd = (ulong)((kind == SourceKind.Files) ? Files[(int)index].Length : Streams[(int)index].Length);
                break;
            case FileProperty.Attributes:
                value.pfw = 19;
                value.pga = (uint)((kind == SourceKind.Files) ? ((uint)Files[(int)index].Attributes) : 32u);
                break;
            case FileProperty.LastWriteTime:
                value.pfw = 64;
                // Stream entries report the local time at each call, converted to a UTC file time
                // by ToFileTime.
                value.pgc = ((kind == SourceKind.Files) ? Files[(int)index].LastWriteTime : DateTime.Now).ToFileTime();
                break;
            case FileProperty.CreationTime:
                value.pfw = 64;
                value.pgc = ((kind == SourceKind.Files) ? Files[(int)index].CreationTime : DateTime.Now).ToFileTime();
                break;
            case FileProperty.LastAccessTime:
                value.pfw = 64;
                value.pgc = ((kind == SourceKind.Files) ? Files[(int)index].LastAccessTime : DateTime.Now).ToFileTime();
                break;
            case FileProperty.Name:
            case FileProperty.Extension:
            case FileProperty.PackedSize:
                break;
        }
        return 0;
    }

    public int __n7a412c8cbac7d26451fca5b2(uint index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IComStreamReader stream)
    {
        System.GC.Collect(0);
        if (kind.Equals(SourceKind.Files))
        {
            // A file that is missing at call time yields a null stream and status -1 rather than
            // an exception.
            if (System.IO.File.Exists(Files[(int)index].FullName))
            {
                // FileShare.ReadWrite lets other handles keep reading or writing the file while
                // this read-only one is open.
                stream = new ComStreamWrapper(new System.IO.FileStream(Files[(int)index].FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite));
                return 0;
            }
            stream = null;
            return -1;
        }
        // The caller's stream itself is wrapped, and Dispose later closes that same stream.
        stream = new ComStreamWrapper(Streams[(int)index]);
        return 0;
    }

    public void CheckHandle(ComObjectRef handle)
    {
        // Only the default ComObjectRef passes. Any other handle throws.
        if (handle != default(ComObjectRef))
        {
            throw new System.Exception(ResourceStringTable.GetString(1402982588));
        }
    }

    public long GetCapabilities(nint handle)
    {
        return 2147500033L;
    }
}
