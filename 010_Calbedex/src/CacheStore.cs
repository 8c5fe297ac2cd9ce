using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

// Keeps track of the files that are downloaded and cached under a root directory. The index is stored in a
// text file in that directory, one line per entry: key, last use (binary DateTime) and the ids of the
// processes that used the entry.
internal sealed class CacheStore
{
    // Key -> (last use in UTC, ids of the processes that used the entry).
    private ConcurrentDictionary<string, Tuple<DateTime, List<int>>> entries;
    public readonly DirectoryPath Root;
    private bool isDirty;

    [DllImport("USER32.DLL", EntryPoint = "GetForegroundWindow")]
    public static extern IntPtr GetForegroundWindow();

    private ConcurrentDictionary<string, DateTime> accessTimes = new ConcurrentDictionary<string, DateTime>();

    public CacheStore(string storeDirectory)
    {
        this.Root = new DirectoryPath(storeDirectory);
        this.entries = this.LoadIndex(this.GetIndexPath());

        try
        {
            // The snapshot of keys is taken before DeleteUnlistedFiles merges the file. Keys added
            // by other sessions in the meantime are therefore not protected from deletion.
            var keptKeys = new HashSet<string>(this.entries.Keys);
            this.DeleteUnlistedFiles(keptKeys);
        }
        catch
        {
        }
    }

    // Index file name.
    private static readonly string IndexFileName = StringResolver.ResolveString(194125327);

    // Path of the index file used to keep track of the cached files.
    public string GetIndexPath()
    {
        return Path.Combine((string)this.Root, IndexFileName);
    }

    // Removes leftover temporary directories below the given directory.
    public static void ClearTempDirectories(string directory)
    {
        try
        {
            // Failures here are swallowed so that one directory that cannot be removed does not
            // stop the other cleanup steps from running.
            var tempDirPath = Path.Combine(directory, StringResolver.ResolveString(194125365));
            if (Directory.Exists(tempDirPath))
            {
                Directory.Delete(tempDirPath, true);
            }
        }
        catch { }

        try
        {
            var tempDirPath = Path.Combine(directory, StringResolver.ResolveString(194125354));
            if (Directory.Exists(tempDirPath))
            {
                Directory.Delete(tempDirPath, true);
            }
        }
        catch { }

        foreach (var cachePath in Directory.GetDirectories(directory))
        {
            if (cachePath.Contains(StringResolver.ResolveString(194124249)))
            {
                try
                {
                    Directory.Delete(cachePath, true);
                }
                catch
                {
                }
            }
        }
    }

    // Forgets the recorded accesses and brings the index up to date, or clears the cache if there is no index.
    public void Reset()
    {
        this.accessTimes.Clear();

        if (!File.Exists(this.GetIndexPath()))
        {
            foreach (var dir in Directory.GetDirectories((string)this.Root))
            {
                try
                {
                    Directory.Delete(dir, true);
                }
                catch (Exception) { }
            }

            return;
        }

        // A null policy selects the default limit in EvictToFit, and a null stream makes the
        // method open the index file itself.
        this.RunEviction(null, null);
    }

    // Runs the eviction only when the index holds unsaved changes.
    public void EvictIfDirty(EvictionPolicy policy)
    {
        // The dirty flag is cleared only after EvictToFit, so every change made since then
        // triggers a run.
        if (!this.isDirty)
        {
            return;
        }

        this.RunEviction(policy, null);
    }

    // Writes the index dictionary to the index file.
    private void WriteIndex(FileStream indexStream)
    {
        indexStream.Seek(0L, SeekOrigin.Begin);

        // leaveOpen is true so that closing the writer does not close the index stream, which is
        // owned by AccessIndexFile.
        var streamWriter = new StreamWriter(indexStream, Encoding.UTF8, 1024, true);

        foreach (var thisItem in this.entries)
        {
            var processIdsAsStr = string.Join(StringResolver.ResolveString(194124238), thisItem.Value.Item2);
            var indexEntry = string.Concat(new object[]
            {
                thisItem.Key,
                StringResolver.ResolveString(194124230),
                thisItem.Value.Item1.ToBinary(),
                StringResolver.ResolveString(194124230),
                processIdsAsStr,
                Environment.NewLine
            });

            streamWriter.Write(indexEntry);
        }

        streamWriter.Flush();

        // Remove any potential leftover characters in the file.
        indexStream.SetLength(indexStream.Position);

        streamWriter.Close();
    }

    // Runs the eviction on the given stream, or on a freshly opened index file when none is given.
    private void RunEviction(EvictionPolicy policy, FileStream indexStream)
    {
        var evict = new Action<FileStream>((FileStream stream) => this.EvictToFit(stream, policy));

        if (indexStream == null)
        {
            this.AccessIndexFile(evict, FileAccess.ReadWrite);
            return;
        }

        evict(indexStream);
    }

    public void AddAndEvict(IEnumerable<string> savePaths, EvictionPolicy policy, FileStream indexStream)
    {
        this.AddEntries(savePaths, indexStream);
        this.RunEviction(policy, indexStream);
    }

    public void AddEntries(IEnumerable<string> savePaths, FileStream indexStream)
    {
        var import = new Action<FileStream>((FileStream stream) => this.ImportKeys(stream, savePaths));

        if (indexStream == null)
        {
            this.AccessIndexFile(import, FileAccess.ReadWrite);
            return;
        }

        import(indexStream);
    }

    // Adds the given files as entries used now by this process, then merges and saves the index.
    private void ImportKeys(FileStream indexStream, IEnumerable<string> savePaths)
    {
        this.isDirty = true;

        foreach (var savePath in savePaths)
        {
            var key = this.ToKey(savePath);
            // The entry is replaced, not merged, so only this process is recorded until MergeIndex
            // adds back the ids found in the file.
            this.entries[key] = new Tuple<DateTime, List<int>>(DateTime.UtcNow, new List<int>() { Process.GetCurrentProcess().Id });
            this.accessTimes[key] = DateTime.UtcNow;
        }

        this.MergeIndex(indexStream);
        this.WriteIndex(indexStream);
    }

    // Deletes the files of the given entry, removes it from the index and returns the freed size (in MB).
    private long RemoveEntryFiles(string key)
    {
        long bytesRemoved = 0L;
        // A key is a path relative to Root without its extension. Every file in that directory
        // whose name starts with the stem pattern belongs to the entry.
        var cachedDir = Path.Combine((string)this.Root, Path.GetDirectoryName(key));
        var fileStemName = Path.GetFileName(key);

        var cachedFiles = Directory.Exists(cachedDir) ? new DirectoryInfo(cachedDir).GetFiles(fileStemName + StringResolver.ResolveString(194124286)) : new FileInfo[0];

        foreach (var cachedFile in cachedFiles)
        {
            if (cachedFile.Exists)
            {
                try
                {
                    var fileLength = cachedFile.Length;
                    cachedFile.Delete();
                    // Length is read before Delete and counted only once the deletion succeeded,
                    // so a failed deletion adds nothing.
                    bytesRemoved += fileLength;
                }
                catch (Exception) { }
            }
        }

        this.entries.TryRemove(key, out _);
        this.isDirty = true;
        // Integer division rounds down, so removals smaller than 1 MB each count as 0. Example:
        // 3,000,000 bytes gives 2 MB.
        return bytesRemoved / 1048576L;
    }

    // Sets up the index dictionary from the index file.
    private ConcurrentDictionary<string, Tuple<DateTime, List<int>>> LoadIndex(string indexPath)
    {
        var loadedEntries = new ConcurrentDictionary<string, Tuple<DateTime, List<int>>>();

        if (File.Exists(indexPath))
        {
            // Loading opens the file read-only. LoadEntries disposes the reader, which also closes
            // this stream.
            this.AccessIndexFile((FileStream indexStream) => loadedEntries = LoadEntries(indexStream), FileAccess.Read);
        }

        return loadedEntries;
    }

    // Reads the entries of the index file, leaving out the ones that have not been used for 21 days.
    private static ConcurrentDictionary<string, Tuple<DateTime, List<int>>> LoadEntries(FileStream indexStream)
    {
        using (var reader = new StreamReader(indexStream))
        {
            var indexLines = reader.ReadToEnd().Split('\n').Where(line => line.Length != 0).ToArray();
            var loadedEntries = new ConcurrentDictionary<string, Tuple<DateTime, List<int>>>();

            foreach (var line in indexLines)
            {
                var newEntry = ParseEntry(line);
                if (DateTime.UtcNow - newEntry.Value.Item1 <= TimeSpan.FromHours(504d))
                {
                    // If a key appears on several lines, the first line wins.
                    loadedEntries.AddOrUpdate(newEntry.Key, newEntry.Value, (key, existing) => existing);
                }
            }

            return loadedEntries;
        }
    }

    // Deletes the files in the root directory that are neither listed in the index nor the index file itself.
    private void DeleteUnlistedFiles(ISet<string> keptKeys)
    {
        this.AccessIndexFile((FileStream indexStream) =>
        {
            this.MergeIndex(indexStream);

            var unlistedFiles = Directory.EnumerateFiles((string)this.Root)
                .Where(file => !keptKeys.Contains(this.ToKey(file)))
                .Where(file => file != this.GetIndexPath());

            foreach (var file in unlistedFiles)
            {
                try
                {
                    File.Delete(file);
                }
                catch
                {
                }
            }
        }, FileAccess.Read);
    }

    // Merges the entries of the index file into the dictionary, keeping the latest use and all process ids.
    public void MergeIndex(FileStream indexStream)
    {
        // If the index file does not exist yet, there is nothing to merge. AccessIndexFile opens
        // with OpenOrCreate, though, so this check normally sees the file it just created.
        if (!File.Exists(this.GetIndexPath()))
        {
            return;
        }

        // The reader is not disposed, so the caller's stream stays open for WriteIndex. Reading
        // moves the stream to its end, which is why WriteIndex seeks back to the start first.
        var indexLines = new StreamReader(indexStream).ReadToEnd().Split('\n').Where(line => line.Length != 0).ToArray();

        foreach (var line in indexLines)
        {
            var fileEntry = ParseEntry(line);

            // A key the dictionary does not hold is adopted only when it was used within the last
            // 504 hours (21 days). The same age limit applies in LoadEntries.
            if (!this.entries.Select(entry => entry.Key).Contains(fileEntry.Key))
            {
                if (DateTime.UtcNow - fileEntry.Value.Item1 <= TimeSpan.FromHours(504d))
                {
                    this.entries.AddOrUpdate(fileEntry.Key, fileEntry.Value, (key, existing) => existing);
                    this.isDirty = true;
                }
            }
            else
            {
                var processIds = this.entries[fileEntry.Key].Item2;
                var lastUse = this.entries[fileEntry.Key].Item1;
                var fileProcessIds = fileEntry.Value.Item2;
                var fileLastUse = fileEntry.Value.Item1;

                foreach (var processId in fileProcessIds)
                {
                    if (!processIds.Contains(processId))
                    {
                        processIds.Add(processId);
                        this.isDirty = true;
                    }
                }

                DateTime latestUse;
                if (lastUse < fileLastUse)
                {
                    this.isDirty = true;
                    latestUse = fileLastUse;
                }
                else
                {
                    latestUse = lastUse;
                }

                // If the newest known use is older than 21 days, the stored value is left as it
                // was. The process ids added above are still kept, because the list is shared by
                // reference.
                if (DateTime.UtcNow - latestUse <= TimeSpan.FromHours(504d))
                {
                    this.entries[fileEntry.Key] = new Tuple<DateTime, List<int>>(latestUse, processIds);
                }
            }
        }
    }

    // Makes the entry of the given file eligible for eviction again.
    public void ForgetAccess(string savePath)
    {
        var key = this.ToKey(savePath);
        this.accessTimes.TryRemove(key, out _);
    }

    // Runs the given logic on the index file, retrying until the file can be opened exclusively.
    private void AccessIndexFile(Action<FileStream> fileLogic, FileAccess fileAccessType)
    {
        while (true)
        {
            try
            {
                // FileShare.None makes the index file an exclusive lock shared between processes.
                // Every read-merge-write of the index runs inside this call, so other sessions
                // wait here instead of interleaving their writes.
                using (var indexFile = new FileStream(this.GetIndexPath(), FileMode.OpenOrCreate, fileAccessType, FileShare.None))
                {
                    fileLogic(indexFile);
                    break;
                }
            }
            catch (IOException ex) when (!(ex is DirectoryNotFoundException))
            {
                // Just call back until the index file is released; a missing root folder is not
                // waited for.
                Thread.Sleep(50);
            }
        }
    }

    // Converts a full file path to its key in the index.
    private string ToKey(string savePath)
    {
        savePath = Path.GetFullPath(savePath);
        var fileExt = Path.GetExtension(savePath);
        // The root prefix is replaced wherever it occurs in the full path, so Root must be in the
        // same form that GetFullPath returns.
        return savePath.Substring(0, savePath.Length - fileExt.Length).Replace((string)this.Root, StringResolver.ResolveString(194123022));
    }

    // Parses a line of the index file.
    private static KeyValuePair<string, Tuple<DateTime, List<int>>> ParseEntry(string line)
    {
        // A line has the form key, time, ids separated by spaces. A key containing a space, or a
        // malformed line, makes parsing throw.
        var parts = line.Split(' ');
        var processIds = new List<int>();

        foreach (var processId in parts[2].Split(','))
        {
            processIds.Add(int.Parse(processId.Replace(StringResolver.ResolveString(194123171), string.Empty).Replace(StringResolver.ResolveString(194123179), string.Empty)));
        }

        var key = parts[0];
        // ToBinary and FromBinary keep the DateTimeKind, so UTC times written by WriteIndex read
        // back as UTC.
        var lastUse = DateTime.FromBinary(long.Parse(parts[1]));
        return new KeyValuePair<string, Tuple<DateTime, List<int>>>(key, new Tuple<DateTime, List<int>>(lastUse, processIds));
    }

    // Retrieves the total size (in MB) of the files in the root directory.
    private long GetCacheSizeMb()
    {
        return new DirectoryInfo((string)this.Root).EnumerateFiles().Select(file => file.Length).Sum() / 1048576L;
    }

    // Gets the free space (in MB) on the drive holding the index file.
    protected long GetFreeSpaceMb()
    {
        return new DriveInfo(this.GetIndexPath()).AvailableFreeSpace / 1048576L;
    }

    // Keeps only the given number of most recently used entry groups.
    public void TrimToCount(int maxCount)
    {
        this.AccessIndexFile((FileStream indexStream) => this.TrimEntries(indexStream, maxCount), FileAccess.ReadWrite);
    }

    private void TrimEntries(FileStream indexStream, int maxCount)
    {
        this.MergeIndex(indexStream);

        // Latest use per group of entries.
        var lastWriteTimes = new Dictionary<string, DateTime>();
        foreach (var key in this.entries.Keys)
        {
            try
            {
                // A group is the key up to its last separator. Keys without a separator throw here
                // and are left out of trimming.
                var group = key.Substring(0, key.LastIndexOf(StringResolver.ResolveString(194125335)));
                var lastUse = this.entries[key].Item1;

                if (lastWriteTimes.TryGetValue(group, out var knownUse))
                {
                    lastWriteTimes[group] = lastUse < knownUse ? knownUse : lastUse;
                }
                else
                {
                    lastWriteTimes.Add(group, lastUse);
                }
            }
            catch
            {
            }
        }

        if (lastWriteTimes.Keys.Count > maxCount)
        {
            var rootPath = Path.GetFullPath((string)this.Root);
            var orderedGroups = lastWriteTimes.Keys.OrderByDescending(group => lastWriteTimes[group]).ToList();
            // Groups beyond the newest maxCount are stale. Example: with 7 groups and maxCount 5,
            // the two least recently used are removed.
            var staleGroups = orderedGroups.GetRange(maxCount, orderedGroups.Count - maxCount);

            foreach (var key in this.entries.Keys)
            {
                try
                {
                    var group = key.Substring(0, key.LastIndexOf(StringResolver.ResolveString(194125335)));
                    if (staleGroups.Contains(group))
                    {
                        this.entries.TryRemove(key, out _);
                        this.isDirty = true;

                        if (Directory.Exists(Path.Combine(rootPath, group)))
                        {
                            // The whole group directory is deleted, including files of entries
                            // that were not listed.
                            Directory.Delete(Path.Combine(rootPath, group), true);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        if (this.isDirty)
        {
            this.WriteIndex(indexStream);
        }
    }

    // Deletes unlisted files and evicts the oldest entries of this process until the policy is satisfied.
    private void EvictToFit(FileStream indexStream, EvictionPolicy policy)
    {
        this.MergeIndex(indexStream);

        var keptKeys = new HashSet<string>(this.entries.Keys);
        foreach (var file in Directory.EnumerateFiles((string)this.Root).Where(file => !keptKeys.Contains(this.ToKey(file))))
        {
            try
            {
                if (file != this.GetIndexPath() && !Directory.Exists(file))
                {
                    File.Delete(file);
                }
            }
            catch
            {
            }
        }

        var cacheSize = this.GetCacheSizeMb();
        var freeSpace = this.GetFreeSpaceMb();
        var totalSpace = cacheSize + freeSpace;

        // By default the cache may use 90% of the space, but at least 5000 MB and at most 50000 MB.
        policy = policy != null ? policy : new EvictionPolicy((long size, long total) =>
            Math.Min(50000L, Math.Max(5000L, (long)(0.9 * total))) < size);

        var processId = Process.GetCurrentProcess().Id;

        // Entries accessed during this session (listed in accessTimes) are never evicted. Only
        // entries whose process list contains the current process id are candidates, so files used
        // only by other sessions stay. Candidates are taken oldest first.
        var candidates = this.entries
            .Where(entry => !this.accessTimes.ContainsKey(entry.Key))
            .OrderBy(entry => entry.Value.Item1)
            .ToList()
            .Where(entry => entry.Value.Item2.Contains(processId))
            .OrderBy(entry => entry.Value.Item1)
            .ToList();

        foreach (var staleEntry in candidates)
        {
            // The policy is checked again before each removal, and cacheSize goes down by the MB
            // freed. Eviction therefore stops as soon as the policy returns false, or when the
            // candidates run out.
            if (!policy(cacheSize, totalSpace))
            {
                break;
            }

            cacheSize -= this.RemoveEntryFiles(staleEntry.Key);
        }

        // The index is rewritten only if the merge, the removals or an earlier import changed it.
        // Afterwards the flag is cleared, because the file now matches the dictionary.
        if (this.isDirty)
        {
            this.WriteIndex(indexStream);
        }

        this.isDirty = false;
    }

    // Decides from the cache size and the total space (both in MB) whether more entries must be evicted.
    public delegate bool EvictionPolicy(long cacheSizeMb, long totalSpaceMb);
}
