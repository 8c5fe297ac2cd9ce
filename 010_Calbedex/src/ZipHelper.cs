/*
 * Extracts archive entries, through ArchiveTools when ZipExtractor.IsZipFile returns true and
 * through System.IO.Compression otherwise; before the ArchiveTools path runs, EnsureLibraryPresent
 * checks that a resolved file exists. The stream-based ExtractEntry does the core work, the memory
 * and file-path methods wrap it, and ExtractAll calls the file-path method for each entry after
 * confining its target to the destination folder. Most failures come back as false or null rather
 * than as an exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;

internal sealed class ZipHelper
{
    public static void EnsureLibraryPresent()
    {
        // Throws a plain Exception with a resolved message when the resolved file name is missing
        // from the application's base directory.
        if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringResolver.ResolveString(194125399)))) throw new Exception(StringResolver.ResolveString(194202447));
    }

    private static bool ExtractEntry(string sourceFile, string entryPath, Stream destination)
    {
        // Null unless the destination is a MemoryStream; only then is its capacity grown ahead of
        // time.
        MemoryStream memoryStream = destination as MemoryStream;
        try
        {
            if (ZipExtractor.IsZipFile(sourceFile))
            {
                ZipHelper.EnsureLibraryPresent();
                ArchiveTools.ReplaceEntry(sourceFile, destination, entryPath, default(ArchiveKey));
                // Only this branch rewinds the destination after writing.
                destination.Position = 0L;
            }
            else
            {
                using (ZipArchive zipArchive = ZipFile.OpenRead(sourceFile))
                {
                    if (zipArchive == null)
                        return false;
                    ZipArchiveEntry entry = zipArchive.GetEntry(entryPath);
                    if (entry == null)
                        return false;
                    if (memoryStream != null)
                    {
                        // Grows capacity once to fit the entry's uncompressed length past the
                        // current position, capped at int.MaxValue; position 0 with a 5,000-byte
                        // entry sets capacity to 5,000 rather than letting the stream grow
                        // repeatedly during CopyTo.
                        if (memoryStream.Position + entry.Length > memoryStream.Capacity)
                            memoryStream.Capacity = (int)Math.Min(int.MaxValue, memoryStream.Position + entry.Length);
                    }
                    using (Stream stream = entry.Open())
                        stream.CopyTo(destination);
                }
            }
        }
        catch (Exception ex)
        {
            // OutOfMemoryException is rethrown; any other failure, such as a missing file or an
            // unreadable archive, becomes false.
            if (ex is OutOfMemoryException)
                throw;
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the stream positioned at 0 for the caller to own, or null when extraction fails.
    /// </summary>
    public static MemoryStream ExtractEntryToMemory(string filePath, string entryName)
    {
        MemoryStream destination = new MemoryStream();
        if (ZipHelper.ExtractEntry(filePath, entryName, destination))
        {
            destination.Seek(0L, SeekOrigin.Begin);
            return destination;
        }
        return null;
    }

    public static bool ExtractEntry(string sourceFile, string entryPath, string destinationPath)
    {
        try
        {
            if (ZipExtractor.IsZipFile(sourceFile))
            {
                ZipHelper.EnsureLibraryPresent();
                ArchiveTools.ReplaceEntry(sourceFile, destinationPath, entryPath, default(ArchiveKey));
                return true;
            }
            // The parent folder is created first so that File.Create does not fail on a missing
            // directory; an existing file at destinationPath is overwritten.
            string directoryName = Path.GetDirectoryName(destinationPath);
            if (!Directory.Exists(directoryName))
                Directory.CreateDirectory(directoryName);
            // The file is created before extraction, so on failure it stays on disk holding
            // whatever was written.
            FileStream fileStream = File.Create(destinationPath);
            bool result = ZipHelper.ExtractEntry(sourceFile, entryPath, fileStream);
            fileStream.Close();
            return result;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static List<string> ListEntries(string sourceFile, string entryPath)
    {
        // Only the System.IO.Compression path is handled here; files that IsZipFile accepts throw
        // NotSupportedException.
        if (ZipExtractor.IsZipFile(sourceFile))
            throw new NotSupportedException();
        List<string> stringList = new List<string>();
        using (ZipArchive zipArchive = ZipFile.Open(sourceFile, ZipArchiveMode.Read))
        {
            foreach (ZipArchiveEntry entry in zipArchive.Entries)
            {
                // An ordinal substring test on the full entry path, so "img" matches both
                // "img/a.png" and "docs/img.txt".
                if (entry.FullName.Contains(entryPath))
                    stringList.Add(entry.FullName);
            }
        }
        return stringList;
    }

    public static void ExtractAll(string sourceFile, string destinationPath, string password)
    {
        // Any non-empty password leads to NotSupportedException.
        if (string.IsNullOrEmpty(password))
        {
            if (!Directory.Exists(destinationPath))
                Directory.CreateDirectory(destinationPath);
            if (ZipExtractor.IsZipFile(sourceFile))
            {
                ZipHelper.EnsureLibraryPresent();
                ArchiveTools.ExtractFile(sourceFile, destinationPath, default(ArchiveKey));
            }
            else
            {
                ReadOnlyCollection<ZipArchiveEntry> entries = null;
                // The archive is disposed right after its entry list is read; afterwards only
                // FullName is used, and each entry is reopened by path in its own ExtractEntry
                // call.
                using (ZipArchive zipArchive = ZipFile.OpenRead(sourceFile))
                    entries = zipArchive.Entries;
                foreach (ZipArchiveEntry zipArchiveEntry in entries)
                {
                    string targetPath = Path.Combine(destinationPath, zipArchiveEntry.FullName);
                    // Entries whose combined path resolves outside destinationPath, such as
                    // "../x.txt", are skipped without notice.
                    if (!ZipHelper.IsInsideFolder(destinationPath, targetPath))
                        continue;
                    // A false result for one entry does not stop the loop.
                    ZipHelper.ExtractEntry(sourceFile, zipArchiveEntry.FullName, targetPath);
                }
            }
        }
        else
            throw new NotSupportedException();
    }

    private static bool IsInsideFolder(string baseFolder, string targetPath)
    {
        // The trailing separator keeps a sibling such as "C:\out2" from matching the base
        // "C:\out"; the comparison ignores case.
        string basePath = Path.GetFullPath(baseFolder);
        if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            basePath += Path.DirectorySeparatorChar;
        return Path.GetFullPath(targetPath).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }
}
