/*
 * Packages a set of named files or streams into one output file by writing them through a COM
 * saved-item object obtained for the module's insight GUID. Both public export methods create the
 * destination with FileMode.Create, wrap their inputs in a FileOrStreamProvider and hand it to
 * CopyToInternalStream. That method first pushes per-instance attributes into the COM object and
 * then asks it to write the provider's items into the destination stream. The GUID is looked up
 * once in the constructor and reused by every export from this instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

internal sealed class DocumentExporter
{
    private readonly ModuleType _moduleType;
    private readonly ExportFilePath _exportFilePath;
    private readonly Guid _insightGuid;

    public DocumentExporter(ModuleType moduleType, ExportFilePath exportFilePath)
    {
        _moduleType = moduleType;
        _exportFilePath = exportFilePath;
        _insightGuid = ProjectPropertyUtilities.GetInsightGuid(moduleType);
    }

    /// <summary>
    /// The COM object returned by RedirectToCurrentUserResults is released in the finally block
    /// even when setting attributes or writing throws, and that happens before the
    /// SavedItemReference is disposed. Attributes are set before WriteFiles is called, and a
    /// failure result from WriteFiles is passed to ComErrorHandler.ThrowOnFailure.
    /// </summary>
    private void CopyToInternalStream(FileOrStreamProvider fileProvider, Stream outputStream)
    {
        using (var resultsClass = new SavedItemReference(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceStringTable.GetString(1402984221))))
        {
            var savedItem = resultsClass.RedirectToCurrentUserResults(_insightGuid);
            try
            {
                using (var bufferWriter = new ComStreamWriter(outputStream))
                {
                    SetInstanceAttributes(savedItem, ProjectPropertyUtilities.GetInstanceAttributes(_moduleType, _exportFilePath));
                    ComErrorHandler.ThrowOnFailure(savedItem.WriteFiles(bufferWriter, (uint)fileProvider.Count, fileProvider));
                }
            }
            finally
            {
                Marshal.ReleaseComObject(savedItem);
            }
        }
    }

    /// <summary>
    /// Each entry's key names the item inside the export and its value is a file path. The path is
    /// only wrapped in a FileInfo here, without checking that the file exists. An existing file at
    /// filename is truncated.
    /// </summary>
    public void ExportToFile(string filename, Dictionary<string, string> fileList)
    {
        var fileInfoDictionary = new Dictionary<string, FileInfo>();

        foreach (var file in fileList)
        {
            fileInfoDictionary.Add(file.Key, new FileInfo(file.Value));
        }

        using (var fileProvider = new FileOrStreamProvider(fileInfoDictionary))
        {
            using (var finalFile = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                CopyToInternalStream(fileProvider, finalFile);
            }
        }
    }

    /// <summary>
    /// Same flow as ExportToFile, but the items come from already open streams. The destination
    /// file is created or truncated before the provider is built, so it exists even if building the
    /// provider throws.
    /// </summary>
    public void ExportStreamsToFile(string filename, Dictionary<string, Stream> fileStreams)
    {
        using (var stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
        {
            stream.Position = 0;

            using (var fileProvider = new FileOrStreamProvider(fileStreams))
            {
                CopyToInternalStream(fileProvider, stream);
            }
        }
    }

    /// <summary>
    /// Builds two parallel arrays, BSTR names and tagged values at matching indexes, and passes
    /// both with the count to the native Transfer call. Keys found in numericAttributeNames are
    /// parsed as unsigned 32-bit integers with the invariant culture: "12" becomes 12, while "1.5"
    /// or "-1" makes Convert.ToUInt32 throw. All other keys are sent as BSTR strings.
    /// </summary>
    private void SetInstanceAttributes(IComFileProvider savedItem, Dictionary<string, string> attributes)
    {
        var numericAttributeNames = new HashSet<string>
        {
            ResourceStringTable.GetString(1402982519),
            ResourceStringTable.GetString(1402893904),
            ResourceStringTable.GetString(1402945323),
            ResourceStringTable.GetString(1402893895),
            ResourceStringTable.GetString(1402893900),
            ResourceStringTable.GetString(1402982853),
            ResourceStringTable.GetString(1402982440),
            ResourceStringTable.GetString(1402982481),
            ResourceStringTable.GetString(1402982478),
            ResourceStringTable.GetString(1402893940),
            ResourceStringTable.GetString(1402986215)
        };
        var names = new List<IntPtr>(attributes.Count);
        var values = new List<FileInfoBuffer>(attributes.Count);
        var transfer = (INativeTransfer)savedItem;

        if (attributes != null)
        {
            foreach (var attribute in attributes)
            {
                names.Add(Marshal.StringToBSTR(attribute.Key));

                var value = default(FileInfoBuffer);
                if (numericAttributeNames.Contains(attribute.Key))
                {
                    value.ValueType = 19;
                    value.UIntValue = Convert.ToUInt32(attribute.Value, CultureInfo.InvariantCulture);
                }
                else
                {
                    value.ValueType = 8;
                    value.StringValue = Marshal.StringToBSTR(attribute.Value);
                }

                values.Add(value);
            }
        }

        // Pinning keeps both arrays from moving while native code reads them through the raw
        // addresses. The handles are freed only after Transfer returns.
        var namesHandle = GCHandle.Alloc(names.ToArray(), GCHandleType.Pinned);
        var valuesHandle = GCHandle.Alloc(values.ToArray(), GCHandleType.Pinned);
        ComErrorHandler.ThrowOnFailure(transfer.Transfer(namesHandle.AddrOfPinnedObject(), valuesHandle.AddrOfPinnedObject(), values.Count));
        namesHandle.Free();
        valuesHandle.Free();
    }
}
