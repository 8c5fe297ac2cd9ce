/*
 * Feeds a set of named entries to a native archive writer through INativeIndex. An entry comes
 * either from a file on disk or from an in-memory stream, and streamMethodKind, fixed by the
 * constructor, picks which array every later call reads. Open answers per-index property queries
 * by filling a NativeVariant. GetEntry hands out a reader for the entry's bytes, and Dispose
 * closes the supplied streams in stream mode only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

internal sealed partial class ArchiveSource : INativeIndex, IDisposable
{
	public FileInfo[] FileInfos;

	public Stream[] Streams;

	public string[] Names;

	public int Count;

	/// <summary>
	/// FileBase means only FileInfos is filled and NwSstatic means only Streams is filled; the
	/// other array stays null.
	/// </summary>
	private CompressionLevel streamMethodKind;

	/// <summary>
	/// Names and FileInfos are filled in the same dictionary order, so index i in both arrays
	/// refers to the same entry.
	/// </summary>
	public ArchiveSource(Dictionary<string, FileInfo> inStreamArray)
	{
		Names = new string[inStreamArray.Count];
		FileInfos = new FileInfo[inStreamArray.Count];
		int num = 0;
		foreach (KeyValuePair<string, FileInfo> item in inStreamArray)
		{
			Names[num] = item.Key;
			FileInfos[num] = item.Value;
			num++;
		}
		Count = inStreamArray.Count;
		streamMethodKind = CompressionLevel.FileBase;
	}

	public ArchiveSource(Dictionary<string, Stream> inStreamArray)
	{
		Names = new string[inStreamArray.Count];
		Streams = new Stream[inStreamArray.Count];
		Count = Names.Length;
		int num = 0;
		foreach (KeyValuePair<string, Stream> item in inStreamArray)
		{
			Names[num] = item.Key;
			Streams[num] = item.Value;
			num++;
		}
		streamMethodKind = CompressionLevel.NwSstatic;
	}

	/// <summary>
	/// In file mode nothing is closed here. In stream mode every stream passed to the constructor
	/// is flushed and closed, so the caller cannot use those streams afterwards.
	/// </summary>
	public void Dispose()
	{
		if (streamMethodKind == CompressionLevel.FileBase)
		{
			return;
		}
		Stream[] streams = Streams;
		foreach (Stream stream in streams)
		{
			stream.Flush();
			stream.Close();
		}
	}

	public void SetSize(ulong size)
	{
	}

	public void GetPosition([In] ref ulong position)
	{
	}

	/// <summary>
	/// Gives the same answer for every index: both flags set to 1, archiveIndex set to
	/// uint.MaxValue and a return of 0.
	/// </summary>
	public int GetRange(uint index, ref int dataFlag, ref int propertiesFlag, ref uint archiveIndex)
	{
		dataFlag = 1;
		propertiesFlag = 1;
		archiveIndex = uint.MaxValue;
		return 0;
	}

	/// <summary>
	/// VarType must be set to match the union field written just after it. Unhandled property ids
	/// leave value untouched and still return 0.
	/// </summary>
	public int Open(uint index, PropertyId propertyId, ref NativeVariant value)
	{
		switch (propertyId)
		{
		case PropertyId.IsDirectory:
			value.VarType = 11;
			value.ULongValue = 0uL;
			break;
		case PropertyId.IsAnti:
			value.VarType = 11;
			value.ULongValue = 0uL;
			break;
		case PropertyId.Path:
		{
			value.VarType = 8;
			string text = Names[index];
			// Allocates a BSTR copy of the entry name in unmanaged memory.
			value.PointerValue = Marshal.StringToBSTR(text);
			break;
		}
		case PropertyId.Size:
			value.VarType = 21;
			value.ULongValue = (ulong)((streamMethodKind == CompressionLevel.FileBase) ? FileInfos[index].Length : Streams[index].Length);
			break;
		case PropertyId.Attributes:
			value.VarType = 19;
			// Stream entries have no file attributes, so they report the fixed value 32.
			value.UIntValue = ((streamMethodKind == CompressionLevel.FileBase) ? ((uint)FileInfos[index].Attributes) : 32u);
			break;
		case PropertyId.LastWriteTime:
			value.VarType = 64;
			// Stream entries have no timestamps, so the current time at the moment of the query is
			// used, and repeated queries can differ.
			value.LongValue = ((streamMethodKind == CompressionLevel.FileBase) ? FileInfos[index].LastWriteTime.ToFileTime() : DateTime.Now.ToFileTime());
			break;
		case PropertyId.CreationTime:
			value.VarType = 64;
			value.LongValue = ((streamMethodKind == CompressionLevel.FileBase) ? FileInfos[index].CreationTime.ToFileTime() : DateTime.Now.ToFileTime());
			break;
		case PropertyId.LastAccessTime:
			value.VarType = 64;
			value.LongValue = ((streamMethodKind == CompressionLevel.FileBase) ? FileInfos[index].LastAccessTime.ToFileTime() : DateTime.Now.ToFileTime());
			break;
		case PropertyId.Name:
		case PropertyId.Extension:
		case PropertyId.PackedSize:
			break;
		}
		return 0;
	}

	public int GetEntry(uint index, [MarshalAs(UnmanagedType.Interface)] out IStreamReader stream)
	{
		GC.Collect(0);
		if (streamMethodKind.Equals(CompressionLevel.FileBase))
		{
			// A file removed after construction gives -1 and a null stream instead of an
			// exception.
			if (File.Exists(FileInfos[index].FullName))
			{
				// FileShare.ReadWrite lets other handles keep reading or writing the file while it
				// is archived.
				stream = new StreamWrapper(new FileStream(FileInfos[index].FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
				return 0;
			}
			stream = null;
			return -1;
		}
		stream = new StreamWrapper(Streams[index]);
		return 0;
	}

	public void Register(ErrorCode result)
	{
		// Any nonzero code throws a generic Exception.
		if (result != 0)
		{
			throw new Exception(StringResolver.ResolveString(194124278));
		}
	}

	public long GetOffset(nint reserved)
	{
		// Returns the same constant whatever reserved holds.
		return 2147500033L;
	}
}
