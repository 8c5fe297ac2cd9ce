/*
 * Exposes a named set of files or streams through INativeDirectory, addressed by position. Each
 * constructor copies the dictionary's keys and values into parallel arrays in enumeration order
 * and records its mode; later calls choose the files or streams array by that mode, and the other
 * array stays null. Indexes must be below count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

internal sealed class StreamSource : INativeDirectory, IDisposable
{
    public FileInfo[] files;

    public Stream[] streams;

    public string[] names;

    public int count;

    /// <summary>
    /// Set by each constructor; every per-index lookup branches on it to pick files or streams.
    /// </summary>
    private apq mode;

    public StreamSource(Dictionary<string, FileInfo> source)
    {
        names = new string[source.Count];
        files = new FileInfo[source.Count];
        int num = 0;
        foreach (KeyValuePair<string, FileInfo> keyValuePair in source)
        {
            names[num] = keyValuePair.Key;
            files[num] = keyValuePair.Value;
            num++;
        }

        count = source.Count;
        mode = apq.Files;
    }

    public StreamSource(Dictionary<string, Stream> source)
    {
        names = new string[source.Count];
        streams = new Stream[source.Count];
        count = names.Length;
        int num = 0;
        foreach (KeyValuePair<string, Stream> keyValuePair in source)
        {
            names[num] = keyValuePair.Key;
            streams[num] = keyValuePair.Value;
            num++;
        }

        mode = apq.Streams;
    }

    public void Dispose()
    {
        if (mode == apq.Files)
        {
            return;
        }

        // In stream mode the caller's streams are flushed and closed here, so they cannot be used
        // after disposal.
        foreach (Stream stream in streams)
        {
            stream.Flush();
            stream.Close();
        }
    }

    public void Seek(ulong position)
    {
    }

    public void Tell([In] ref ulong position)
    {
    }

    /// <summary>
    /// Returns the same values for every index: both outputs 1, all flag bits set, status 0.
    /// </summary>
    public int Stat(uint index, ref int first, ref int second, ref uint flags)
    {
        first = 1;
        second = 1;
        flags = uint.MaxValue;
        return 0;
    }

    /// <summary>
    /// Sets tkq together with the one value field it uses (tkx, tkt, tku or tkw); unlisted info
    /// types leave info untouched, and every case returns 0.
    /// </summary>
    public int __nf8ef6f32bafd2d6eef804f03(uint index, aja infoType, ref bzm info)
    {
        switch (infoType)
        {
            case aja.SceneFileInfoType_Selection:
                info.tkq = 11;
                info.tkx = 0UL;
                break;
            case aja.SceneFileInfoType_IsLive:
                info.tkq = 11;
                info.tkx = 0UL;
                break;
            case aja.SceneFileInfoType_ShortName:
                info.tkq = 8;
                string text = names[(int)index];
                // StringToBSTR allocates unmanaged memory that the receiver must free.
                info.tkt = Marshal.StringToBSTR(text);
                break;
            case aja.SceneFileInfoType_Length:
                info.tkq = 21;
                info.tkx = (ulong)(mode == apq.Files
                    ? files[(int)index].Length
                    : streams[(int)index].Length);
                break;
            case aja.SceneFileInfoType_Attributes:
                info.tkq = 19;
                info.tku = (uint)(mode == apq.Files
                    ? (int)files[(int)index].Attributes
                    : 32);
                break;
            case aja.SceneFileInfoType_LastWriteTime:
                info.tkq = 64;
                // Stream mode reports the current time, since streams carry no timestamps;
                // creation and access times below do the same.
                info.tkw = mode == apq.Files
                    ? files[(int)index].LastWriteTime.ToFileTime()
                    : DateTime.Now.ToFileTime();
                break;
            case aja.SceneFileInfoType_CreationTime:
                info.tkq = 64;
                info.tkw = mode == apq.Files
                    ? files[(int)index].CreationTime.ToFileTime()
                    : DateTime.Now.ToFileTime();
                break;
            case aja.SceneFileInfoType_LastAccessTime:
                info.tkq = 64;
                info.tkw = mode == apq.Files
                    ? files[(int)index].LastAccessTime.ToFileTime()
                    : DateTime.Now.ToFileTime();
                break;
            case aja.SceneFileInfoType_Access:
                break;
            case aja.SceneFileInfoType_GroupName:
                break;
            case aja.SceneFileInfoType_Owner:
                break;
        }

        return 0;
    }

    public int Clone(uint index, [MarshalAs(UnmanagedType.Interface)] out IComStreamReader reader)
    {
        GC.Collect(0);
        if (mode == apq.Files)
        {
            // A file deleted since construction yields a null reader and -1; FileShare.ReadWrite
            // lets other handles keep writing.
            if (File.Exists(files[(int)index].FullName))
            {
                reader = new ye(new FileStream(files[(int)index].FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                return 0;
            }

            reader = null;
            return -1;
        }

        reader = new ye(streams[(int)index]);
        return 0;
    }

    public void Subscribe(bpe state)
    {
        // Any state other than zero throws a generic exception.
        if (state != 0)
        {
            throw new Exception("Could not open file.");
        }
    }

    public long Compare(IntPtr handle)
    {
        // Returns the same fixed constant whatever handle is passed.
        return 2147500033L;
    }
}
