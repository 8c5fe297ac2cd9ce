/*
 * Writes a model, built from either file paths or open streams keyed by name, into a new output
 * file through a native storage object. The storage Guid is resolved once from the kind in the
 * constructor. SaveManifest and SaveStreams create or truncate the output file, wrap their input
 * in an AMemoryStream and hand both to saveAs. saveAs opens the storage for that Guid, first sets
 * key/value properties from the mapping table for the kind and scope, and then attaches the output
 * stream and model.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

internal sealed class ModelPackager
{
	private TermKind kind;

	private MappingScope mappingScope;

	private Guid storageGuid;

	public ModelPackager(TermKind kind, MappingScope mappingScope)
	{
		this.kind = kind;
		this.mappingScope = mappingScope;
		storageGuid = TermMappings.GetGuidForKind(kind);
	}

	private void saveAs(AMemoryStream model, Stream localModelPathStream)
	{
		INativeFactory localStorage = null;
		using (ECStorage eCStorage = new ECStorage(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceStringCache.GetString(-1250843519))))
		{
			// The opened storage object is released in the finally block even if setting
			// properties or Attach throws; the ECStorage wrapper is disposed afterwards by its
			// using block.
			localStorage = eCStorage.opnForSv(storageGuid);
			try
			{
				INativeWriter localStreamInTransactions = new AStream(localModelPathStream);
				using (localStreamInTransactions as IDisposable)
				{
					setSaveAsManFilePath(localStorage, TermMappings.GetMappingTable(kind, mappingScope));
					// The model's Kind goes across as an unsigned number, and
					// ComErrors.checkReturnCode receives the result code.
					ComErrors.checkReturnCode(localStorage.Attach(localStreamInTransactions, (uint)model.Kind, model));
				}
			}
			finally
			{
				Marshal.ReleaseComObject(localStorage);
			}
		}
	}

	public void SaveManifest(string transactionsLogPath, Dictionary<string, string> ecKeysValuePairs)
	{
		Dictionary<string, FileInfo> dictionary = new Dictionary<string, FileInfo>();
		foreach (KeyValuePair<string, string> item in ecKeysValuePairs)
		{
			// The keys come from a dictionary, so Add cannot hit a duplicate. FileInfo only
			// records each path here and does not require the file to exist.
			dictionary.Add(item.Key, new FileInfo(item.Value));
		}
		using AMemoryStream localModelPathStream = new AMemoryStream(dictionary);
		using FileStream localModelPathStream2 = new FileStream(transactionsLogPath, FileMode.Create, FileAccess.Write);
		saveAs(localModelPathStream, localModelPathStream2);
	}

	public void SaveStreams(string transactionsLogPath, Dictionary<string, Stream> ecKeysValuePairs)
	{
		using FileStream model = new FileStream(transactionsLogPath, FileMode.Create, FileAccess.Write);
		model.Position = 0L;
		using AMemoryStream localModelPathStream = new AMemoryStream(ecKeysValuePairs);
		saveAs(localModelPathStream, model);
	}

	/// <summary>
	/// Builds two parallel arrays, one of BSTR names and one of typed values, and passes both with
	/// their count in a single call. Keys in the set below get type 19 with the value parsed as
	/// UInt32, and every other key gets type 8 with a BSTR copy of the string.
	/// </summary>
	private void setSaveAsManFilePath(INativeFactory localStorage, Dictionary<string, string> ecKVPairs)
	{
		HashSet<string> hashSet = new HashSet<string>
		{
			ResourceStringCache.GetString(-1250843669),
			ResourceStringCache.GetString(-1250949684),
			ResourceStringCache.GetString(-1250865993),
			ResourceStringCache.GetString(-1250949669),
			ResourceStringCache.GetString(-1250949680),
			ResourceStringCache.GetString(-1250844071),
			ResourceStringCache.GetString(-1250843724),
			ResourceStringCache.GetString(-1250843699),
			ResourceStringCache.GetString(-1250843694),
			ResourceStringCache.GetString(-1250949656),
			ResourceStringCache.GetString(-1250841221)
		};
		// A null dictionary yields empty arrays, and a count of zero is still passed to
		// setSaveAsFilePath.
		List<IntPtr> list = new List<IntPtr>(ecKVPairs?.Count ?? 0);
		List<HandleRef> list2 = new List<HandleRef>(ecKVPairs?.Count ?? 0);
		IStorage storage = (IStorage)localStorage;
		if (ecKVPairs != null)
		{
			foreach (KeyValuePair<string, string> ecKVPair in ecKVPairs)
			{
				list.Add(Marshal.StringToBSTR(ecKVPair.Key));
				HandleRef item = default(HandleRef);
				if (hashSet.Contains(ecKVPair.Key))
				{
					item.type = 19;
					// Uses invariant-culture parsing, so "42" gives 42. A non-numeric value throws
					// FormatException, and "-1" or "4294967296" throws OverflowException.
					item.value = Convert.ToUInt32(ecKVPair.Value, CultureInfo.InvariantCulture);
				}
				else
				{
					item.type = 8;
					item.pChars = Marshal.StringToBSTR(ecKVPair.Value);
				}
				list2.Add(item);
			}
		}
		// The arrays are pinned so that the native call receives stable addresses, and the pins
		// are freed right after it returns.
		GCHandle gCHandle = GCHandle.Alloc(list.ToArray(), GCHandleType.Pinned);
		GCHandle gCHandle2 = GCHandle.Alloc(list2.ToArray(), GCHandleType.Pinned);
		ComErrors.checkReturnCode(storage.setSaveAsFilePath(gCHandle.AddrOfPinnedObject(), gCHandle2.AddrOfPinnedObject(), list2.Count));
		gCHandle.Free();
		gCHandle2.Free();
	}
}
