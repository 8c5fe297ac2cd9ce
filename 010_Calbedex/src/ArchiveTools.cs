using IO = System.IO;
using System;
using System.Runtime.InteropServices;
using System.Linq;

/// <summary>
/// Reads the entry names of an archive file and extracts or replaces its entries.
/// </summary>
internal sealed class ArchiveTools
{
    /// <summary>
    /// The opened archive together with its entry names and indices
    /// </summary>
    internal struct ArchiveHandle
    {
        public string[] Names;
        public uint[] Indices;
        public StreamWrapper Stream;
        public INativeFileStore Archive;
        public ArchiveFactory Catalog;
    }

    /// <summary>
    /// Check if the archive catalog is available for use
    /// </summary>
    /// <returns></returns>
    public static bool IsDatabaseAvailable()
    {
        try
        {
            // Probing works by constructing the catalog from the library path beside the add-in;
            // any failure to load it counts as unavailable.
            new ArchiveFactory(IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringResolver.ResolveString(194125399)));
        }
        catch
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Open the archive file and read the names and indices of its entries
    /// </summary>
    private static ArchiveHandle OpenArchive(string filename, ArchiveKey key)
    {
        ArchiveHandle handle = default(ArchiveHandle);
        Guid clsid = KeyFactory.GetClassId(key);

        // Each open builds its own catalog, which the returned handle owns and Release disposes.
        var catalog = new ArchiveFactory(IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringResolver.ResolveString(194125399)));
        INativeFileStore store = catalog.CreateStore(clsid);

        StreamWrapper wrapper = null;
        try
        {
            wrapper = new StreamWrapper(IO.File.OpenRead(filename));
            // Passed by reference to Query, so the store may change it.
            ulong length = 0x8000;

            // A failing HRESULT becomes an exception here, which the catch below turns into a
            // release of the store, catalog and stream before rethrowing.
            ErrorHelper.ThrowForHResult(store.Query(wrapper, ref length, null));

            // Enumerate the file and store names and indices.
            uint count = store.GetCount();

            string[] names = new string[count];
            uint[] indices = new uint[count];
            // Indices run from zero to count minus one, so an entry's position in Names equals its
            // archive index.
            for (uint i = 0; i < count; i++)
            {
                NativeVariant name = default(NativeVariant);
                store.Open(i, PropertyId.Name, ref name);
                names[i] = (string)name.ToObject();
                indices[i] = i;
            }

            // The handle is only filled once every name has been read, so a caller never sees a
            // partial handle.
            handle.Names = names;
            handle.Indices = indices;
            handle.Stream = wrapper;
            handle.Archive = store;
            handle.Catalog = catalog;
            return handle;
        }
        catch
        {
            // On failure the partly opened objects are released here because no handle reaches the
            // caller to release them.
            Release(store, catalog, wrapper);
            throw;
        }
    }

    /// <summary>
    /// Extract the entries of the archive file
    /// </summary>
    public static void ExtractFile(string filename, string targetPath, ArchiveKey key)
    {
        var handle = OpenArchive(filename, key);
        try
        {
            using (var writer = new ArchiveWriter2(handle.Names, targetPath, handle.Indices))
            {
                // All indices are passed, so every entry is written under targetPath.
                ErrorHelper.ThrowForHResult(handle.Archive.Enumerate(handle.Indices, uint.MaxValue, 0, writer));
            }
        }
        finally
        {
            // Runs even when extraction throws, so the file stream and native store are always
            // freed.
            Release(handle.Archive, handle.Catalog, handle.Stream);
        }
    }

    /// <summary>
    /// Replace one of the entries inside the archive file with the given text
    /// </summary>
    public static void ReplaceEntry(string filename, string inputText, string entryName, ArchiveKey key)
    {
        var handle = OpenArchive(filename, key);

        try
        {
            // Names are compared exactly, so a name differing only in case counts as missing.
            if (!handle.Names.Contains(entryName))
                throw new Exception(StringResolver.ResolveString(194125380));

            // If a name occurs more than once, only its first entry is replaced.
            uint[] indices = new uint[] { (uint)handle.Names.ToList().IndexOf(entryName) };
            handle.Indices = indices;
            using (var writer = new ArchiveWriter2(inputText, handle.Indices))
            {
                ErrorHelper.ThrowForHResult(handle.Archive.Enumerate(handle.Indices, uint.MaxValue, 0, writer));
            }
        }
        finally
        {
            Release(handle.Archive, handle.Catalog, handle.Stream);
        }
    }

    /// <summary>
    /// Replace one of the entries inside the archive file with the given stream
    /// </summary>
    public static void ReplaceEntry(string filename, IO.Stream inputStream, string entryName, ArchiveKey key)
    {
        var handle = OpenArchive(filename, key);

        try
        {
            if (!handle.Names.Contains(entryName))
                throw new Exception(StringResolver.ResolveString(194125380));

            uint[] indices = new uint[] { (uint)handle.Names.ToList().IndexOf(entryName) };
            handle.Indices = indices;
            using (var writer = new ArchiveWriter2(inputStream, handle.Indices))
            {
                ErrorHelper.ThrowForHResult(handle.Archive.Enumerate(handle.Indices, uint.MaxValue, 0, writer));
            }
        }
        finally
        {
            Release(handle.Archive, handle.Catalog, handle.Stream);
        }
    }

    /// <summary>
    /// Clean up archive objects
    /// </summary>
    private static void Release(INativeFileStore store, ArchiveFactory catalog, StreamWrapper wrapper)
    {
        if (store != null)
        {
            // The store is a COM object, so it is released explicitly rather than left for the
            // garbage collector.
            Marshal.ReleaseComObject(store);
        }

        catalog?.Dispose();
        wrapper?.Dispose();
    }
}
