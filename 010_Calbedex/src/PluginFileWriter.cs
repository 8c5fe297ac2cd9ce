/*
 * Writes an archive file to a path from a set of named sources, given either as file paths or as
 * open streams. Both public methods wrap the sources in an ArchiveSource, open the output with
 * FileMode.Create and pass both to WriteArchive. WriteArchive loads a native factory from a
 * library in the application folder, creates a sink for the class id derived from archiveKey,
 * applies the writer parameters from KeyFactory, then attaches the output stream and sources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

internal sealed class PluginFileWriter
{
    private ArchiveKey archiveKey;
    private ProjectSettings settings;
    private Guid archiveId;

    public PluginFileWriter(ArchiveKey archiveKey, ProjectSettings settings)
    {
        this.archiveKey = archiveKey;
        this.settings = settings;
        // The class id is derived once here and selects the sink type on every write.
        this.archiveId = KeyFactory.GetClassId(archiveKey);
    }


    /// <summary>
    /// Update a Navisworks file and save to a new path
    /// </summary>
    /// <param name="newPath">new save path for the Navisworks file</param>
    /// <param name="filesToLink">files to link to the Navisworks file</param>
    public void WriteFileMap(string newPath, Dictionary<string, string> filesToLink)
    {
        var sources = new Dictionary<string, FileInfo>();

        foreach (var file in filesToLink)
        {
            // Only paths are recorded here, since FileInfo doesn't check that a file exists; keys
            // stay unique because they come from a dictionary.
            sources.Add(file.Key, new FileInfo(file.Value));
        }

        using (var facade = new ArchiveSource(sources))
        using (var stream = new FileStream(newPath, FileMode.Create, FileAccess.Write))
        {
            this.WriteArchive(facade, stream);
        }
    }

    /// <summary>
    /// Update a Navisworks file and save to a new path
    /// </summary>
    /// <param name="newPath">new save path for the Navisworks file</param>
    /// <param name="filesToLink">files to link to the Navisworks file</param>
    public void WriteStreams(string newPath, Dictionary<string, Stream> filesToLink)
    {
        using (var stream = new FileStream(newPath, FileMode.Create, FileAccess.Write))
        {
            stream.Position = 0;

            using (var facade = new ArchiveSource(filesToLink))
            {
                this.WriteArchive(facade, stream);
            }
        }
    }

    private void WriteArchive(ArchiveSource source, Stream output)
    {
        // The factory is loaded from a resolved file name in the application's base directory and
        // disposed only after the sink is released.
        using (var factory = new ArchiveFactory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringResolver.ResolveString(194125399))))
        {
            INativeCommandSink sink = factory.CreateSink(this.archiveId);

            try
            {
                using (ManagedStream managedStream = new ManagedStream(output))
                {
                    this.ApplyParameters(sink, KeyFactory.GetWriterParameters(this.archiveKey, this.settings));
                    // Parameters are set first; Attach then gets the wrapped output, the number of
                    // sources and the sources, and its HRESULT goes to
                    // ErrorHelper.ThrowForHResult.
                    ErrorHelper.ThrowForHResult(sink.Attach(managedStream, (uint)source.Count, source));
                }
            }
            finally
            {
                // Releases the COM reference whether or not applying parameters or Attach failed.
                Marshal.ReleaseComObject(sink);
            }
        }
    }

    private void ApplyParameters(INativeCommandSink sink, Dictionary<string, string> parameters)
    {
        // Values for these keys are sent as unsigned 32-bit integers (VT_UI4, 19); every other
        // value goes as a BSTR string (VT_BSTR, 8).
        HashSet<string> allowedParams = new HashSet<string>
        {
            StringResolver.ResolveString(194124093),
            StringResolver.ResolveString(194232090),
            StringResolver.ResolveString(194180705),
            StringResolver.ResolveString(194232077),
            StringResolver.ResolveString(194232070),
            StringResolver.ResolveString(194123919),
            StringResolver.ResolveString(194124130),
            StringResolver.ResolveString(194124059),
            StringResolver.ResolveString(194124036),
            StringResolver.ResolveString(194232126),
            StringResolver.ResolveString(194123693)
        };

        // Parallel arrays: index i in the name list and in the value list describe the same
        // parameter.
        List<IntPtr> list = new List<IntPtr>(parameters.Count);
        List<NativeVariant> list2 = new List<NativeVariant>(parameters.Count);
        // The same COM object receives the parameters through its INativeComparer interface.
        INativeComparer comparer = (INativeComparer)sink;

        if (parameters != null)
        {
            foreach (var item in parameters)
            {
                list.Add(Marshal.StringToBSTR(item.Key));
                NativeVariant variant = default(NativeVariant);
                bool flag3 = allowedParams.Contains(item.Key);
                if (flag3)
                {
                    variant.VarType = 19;
                    // Parsed with the invariant culture, so "42" becomes 42 on any locale; a
                    // non-numeric value throws FormatException, and "-1" throws OverflowException.
                    variant.UIntValue = Convert.ToUInt32(item.Value, System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    variant.VarType = 8;
                    variant.PointerValue = Marshal.StringToBSTR(item.Value);
                }
                list2.Add(variant);
            }
        }
        // Both arrays are pinned so the garbage collector cannot move them while native code reads
        // them through the raw addresses; the handles are freed after Compare returns.
        System.Runtime.InteropServices.GCHandle gchandle = System.Runtime.InteropServices.GCHandle.Alloc(list.ToArray(), System.Runtime.InteropServices.GCHandleType.Pinned);
        System.Runtime.InteropServices.GCHandle gchandle2 = System.Runtime.InteropServices.GCHandle.Alloc(list2.ToArray(), System.Runtime.InteropServices.GCHandleType.Pinned);
        ErrorHelper.ThrowForHResult(comparer.Compare(gchandle.AddrOfPinnedObject(), gchandle2.AddrOfPinnedObject(), list2.Count));
        gchandle.Free();
        gchandle2.Free();
    }
}
