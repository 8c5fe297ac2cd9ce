/*
 * Keeps a shared index, stored as one text file inside the output directory, that maps each cached
 * file's extension-less relative path to its last UTC access time and the ids of the processes
 * that registered it. Every read or write of that index goes through withDataFile, which opens the
 * file exclusively and retries until it succeeds, or through a stream a caller already opened that
 * way, so several processes take turns updating it. Mutating methods first merge the on-disk lines
 * into the in-memory dictionary with MergeIndex, then change it, then rewrite the whole file with
 * saveTrackingData. Eviction deletes the oldest entries that the current process registered but no
 * longer tracks, for as long as a size predicate allows. Top-level files missing from the index
 * are deleted.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;

/// <summary>
/// Temporary files management.
///
/// Keeps an index of temporary files with their access dates and the processes using them.
/// Removes the least recently used files while the space occupied is too large.
/// </summary>
/// <summary>
/// Access to the index file is synchronized between processes by opening it exclusively. Others must NOT interact with the file directly.
/// </summary>
internal sealed class CacheManager
{
    /// <summary>
    /// Function takes occupied space and the total of occupied and free space in the file system as parameters.
    /// It is invoked before each removal; files are removed as long as it returns true.
    /// </summary>
    /// <param name="occupied_space"> In MB. </param>
    /// <param name="total_space"> In MB. </param>
    /// <returns> True while more files are to be removed. </returns>
    public delegate bool SizeLimitPredicate(long occupied_space, long total_space);

    /// <summary>
    /// Index file name inside the output directory; GetIndexPath joins the two, and the cleanup
    /// loops skip this file.
    /// </summary>
    private const string BookkeepingFileName = ".restoration_data";
    /// <summary>
    /// Wait between attempts to open the index in withDataFile; the number of attempts has no
    /// limit.
    /// </summary>
    private const int BookkeepingFileHandeOpeningRetryIntervalms = 50;

    public readonly OutputDirectory directory;
    /// <summary>
    /// Key is the normalizePath form of a file. Value is its last access time in UTC and the ids of
    /// the processes that registered it.
    /// </summary>
    private System.Collections.Concurrent.ConcurrentDictionary<string, Tuple<DateTime, List<int>>> files;
    /// <summary>
    /// Set whenever the in-memory index differs from the file; the trim step is the only place that
    /// clears it.
    /// </summary>
    private bool dirty = false;

    /// <summary>
    /// Normalized paths of the files used by this process, with their access time. These are never removed.
    /// </summary>
    private ConcurrentDictionary<string, DateTime> tracked_files = new ConcurrentDictionary<string, DateTime>();

    [DllImport("USER32.DLL")]
    public static extern IntPtr GetForegroundWindow();

    /// <summary>
    /// Exceptions from readTrackingData, such as a malformed index line, reach the caller. Failures
    /// during the stray-file cleanup are swallowed.
    /// </summary>
    public CacheManager(string path)
    {
        directory = new OutputDirectory(path);
        files = readTrackingData(GetIndexPath());

        try
        {
            // Snapshot of the keys taken before the merge inside removeFilesIfLargerThan, so only
            // entries loaded here protect a file from deletion.
            var registered_directories = new HashSet<string>(files.Keys);
            removeFilesIfLargerThan(registered_directories);

        }
        catch
        {

        }
    }

    /// <summary>
    /// Path to text file containing bookkeeping information about tracked files.
    /// </summary>
    public string GetIndexPath()
    {
        return Path.Combine((string)directory, BookkeepingFileName);
    }

    /// <summary>
    /// Deletes two fixed subfolders of appdata_path and then every subfolder whose path contains
    /// the second name, ignoring any failure to delete.
    /// </summary>
    public static void RemoveTempFolders(string appdata_path)
    {
        try
        {
            var t = Path.Combine(appdata_path, "RevitSpecific", "Autodesk_Revit");
            if (Directory.Exists(t))
            {
                Directory.Delete(t, true);
            }
        }
        catch
        {

        }

        try
        {
            var t = Path.Combine(appdata_path, "ThreejsRevitPlugin");
            if (Directory.Exists(t))
            {
                Directory.Delete(t, true);
            }
        }
        catch
        {

        }

        // GetDirectories sits outside any try, so a missing appdata_path throws to the caller.
        foreach (var dir in Directory.GetDirectories(appdata_path))
        {
            if (dir.Contains("ThreejsRevitPlugin"))
            {
                try
                {
                    Directory.Delete(dir, true);
                }
                catch
                {

                }
            }
        }
    }

    /// <summary>
    /// Stops protecting every file this process registered, then trims the cache under the index
    /// lock with the default size rule.
    /// </summary>
    public void Reset()
    {
        tracked_files.Clear();
        if (!File.Exists(GetIndexPath()))
        {
            // With no index file, every subdirectory is deleted recursively; top-level files stay.
            foreach (var dir in Directory.GetDirectories((string)directory))
            {
                try
                {
                    Directory.Delete(dir, true);
                }
                catch (Exception)
                {
                    // Nothing to do.
                }
            }
            return;
        }
        // Because tracked_files is now empty, every indexed entry that lists this process id may
        // be evicted.
        updateInternalTrackingDataAndTrackedFilesFromBookkeepingFile(null, null);
    }

    /// <summary>
    /// Skips the locked trim unless a change is pending; a null monitor falls back to the default
    /// size rule.
    /// </summary>
    public void TrimIfDirty(SizeLimitPredicate monitor)
    {
        if(!dirty)
            return;

        updateInternalTrackingDataAndTrackedFilesFromBookkeepingFile(monitor, null);
    }


    /// <summary>
    /// Rewrites the index from the in-memory dictionary, one line per entry: the key, the date's
    /// ToBinary value and comma-separated process ids, separated by spaces.
    /// </summary>
    private void saveTrackingData(FileStream bookkeeping_file)
    {
        // We just want to set the start position to zero and to keep the file open! We cannot dispose the stream - we must be able to release the lock on the file!
        bookkeeping_file.Seek(0, SeekOrigin.Begin);
        // The fourth argument leaves the stream open, so closing this writer does not release the
        // exclusive lock held by the caller.
        var writer = new StreamWriter(bookkeeping_file, Encoding.UTF8, 1024, true);
        foreach (var file in this.files)
        {
            var paths = string.Join(",", file.Value.Item2);
            var line = $"{file.Key} {file.Value.Item1.ToBinary()} {paths}{Environment.NewLine}";
            writer.Write(line);
        }
        // we need to flush the writer, to make sure the stream receives the data
        writer.Flush();

        // It can be necessary, if number of lines has decreased. Also This sets the size to the actual number of bytes currently in the file.
        bookkeeping_file.SetLength(bookkeeping_file.Position);
        // We can close a StreamWriter (we do not need to write anything else to the underlying FileStream).
        writer.Close();
    }

    /// <summary>
    /// Runs merge, stray cleanup, eviction and save in that order, either under a freshly taken
    /// lock or on a stream the caller already holds locked.
    /// </summary>
    private void updateInternalTrackingDataAndTrackedFilesFromBookkeepingFile(SizeLimitPredicate monitor = null, FileStream file_handle = null)
    {
        Action<FileStream> trim = (stream) =>
        {
            // Merging first means files registered by other processes since the last read count as
            // registered and survive the stray cleanup.
            MergeIndex(stream);
            var registered_files = new HashSet<string>(files.Keys);
            // Only top-level files are checked. The index file and any matching directory path are
            // skipped.
            foreach (var file in Directory.EnumerateFiles((string)directory).Where((e) => !registered_files.Contains(normalizePath(e))))
            {
                try
                {
                    if (file != GetIndexPath() && !Directory.Exists(file))
                    {
                        File.Delete(file);
                    }
                }
                catch
                {
                }
            }

            // Both values are whole megabytes from integer division.
            var occupied = getSizeOccupied();
            var free_space = GetAvailableSpace();
            var total_space = occupied + free_space;

            // Default rule: the limit is 90% of the total, clamped to 5000..50000 MB. For a total
            // of 100000 MB it is 50000; for 4000 MB it is 5000. Removal continues while occupied
            // exceeds that limit.
            if (monitor == null)
                monitor = (occupied_, total_space_) => Math.Min(50000, Math.Max(5000, (long)(0.9 * total_space_))) < occupied_;

            var process_id = Process.GetCurrentProcess().Id;

            // Candidates are entries not tracked by this process whose id list includes this
            // process, taken oldest access first.
            foreach (var file_to_remove in files.Where((e) => !tracked_files.ContainsKey(e.Key)).OrderBy((e) => e.Value.Item1).ToList().Where((e) => e.Value.Item2.Contains(process_id)).OrderBy((e) => e.Value.Item1).ToList())
            {
                // The predicate is checked before each deletion with the running occupied value.
                // total_space stays as measured above.
                if (!monitor(occupied, total_space))
                {
                    break;
                }
                // deleteFiles returns whole megabytes, so a deleted group under 1 MB lowers the
                // running total by 0.
                occupied -= deleteFiles(file_to_remove.Key);
            }

            if (dirty)
                saveTrackingData(stream);

            dirty = false;
        };

        // A null handle means the caller holds no lock, so one is taken here; otherwise the
        // caller's open stream is used directly.
        if (file_handle == null)
        {
            withDataFile(trim, FileAccess.ReadWrite);
            return;
        }
        trim(file_handle);
    }

    /// <summary>
    /// After RegisterFiles saves, the stream sits at its end. The MergeIndex call inside the trim
    /// therefore reads nothing further from it.
    /// </summary>
    public void AddFilesAndEvict(IEnumerable<string> file_paths, SizeLimitPredicate monitor, FileStream file_handle)
    {
        RegisterFiles(file_paths, file_handle);
        updateInternalTrackingDataAndTrackedFilesFromBookkeepingFile(monitor, file_handle);
    }

    /// <summary>
    /// Stamps each path with the current time and this process id, protects it in tracked_files,
    /// then merges and saves under the lock.
    /// </summary>
    public void RegisterFiles(IEnumerable<string> file_paths, FileStream file_handle)
    {
        Action<FileStream> register = (stream) =>
        {
            dirty = true;
            foreach (var file_path in file_paths)
            {
                var file = normalizePath(file_path);
                // The id list is reset to this process only; the merge below adds back ids
                // recorded on disk.
                files[file] = new Tuple<DateTime, List<int>>(DateTime.UtcNow, new List<int> { Process.GetCurrentProcess().Id });
                tracked_files[file] = DateTime.UtcNow;
            }
            // Local dates are the current time, so the merge keeps them and only adds process ids
            // from disk.
            MergeIndex(stream);
            saveTrackingData(stream);
        };

        if (file_handle == null)
        {
            withDataFile(register, FileAccess.ReadWrite);
            return;
        }
        register(file_handle);
    }

    /// <summary>
    /// Reads the index from the stream's current position and folds each line into the dictionary,
    /// setting dirty whenever something changes.
    /// </summary>
    public void MergeIndex(System.IO.FileStream fs_handle)
    {
        // Checks the path on disk, not the stream, so a newly created empty index skips the read.
        if (!File.Exists(GetIndexPath()))
            return;

        // The reader is not disposed, which keeps the stream open for a later save.
        var reader = new StreamReader(fs_handle);
        var data = reader.ReadToEnd().Split('\n');
        data = data.Where((v) => v.Length > 0).ToArray();
        foreach (var line in data)
        {
            var created_file_record = parseTrackingEntry(line);
            if (!files.Select((kv) => kv.Key).Contains(created_file_record.Key))
            {
                // Unknown entries older than three weeks (504 hours) are dropped rather than
                // added.
                if (DateTime.UtcNow - created_file_record.Value.Item1 > TimeSpan.FromHours(3 * 7 * 24))
                    continue;
                files.AddOrUpdate(created_file_record.Key, created_file_record.Value, (key, val) => val);
                dirty = true;
            }
            else
            {
                // Known entry: ids from disk are appended to the existing list in place.
                var processes = files[created_file_record.Key].Item2;
                var date = files[created_file_record.Key].Item1;
                foreach (var id in created_file_record.Value.Item2)
                {
                    if (!processes.Contains(id))
                    {
                        processes.Add(id);
                        dirty = true;
                    }
                }

                DateTime latest;
                // The later of the two access times is kept.
                if (date < created_file_record.Value.Item1)
                {
                    dirty = true;
                    latest = created_file_record.Value.Item1;
                }
                else
                {
                    latest = date;
                }

                // If even the later time is over three weeks old, the stored tuple is left as it
                // was, apart from the ids added above.
                if (DateTime.UtcNow - latest <= TimeSpan.FromHours(3 * 7 * 24))
                    files[created_file_record.Key] = new Tuple<DateTime, List<int>>(latest, processes);
            }
        }
    }

    /// <summary>
    /// Removes the file from this process's protected set, which makes it eligible for eviction in
    /// later trims.
    /// </summary>
    public void RemoveAccessTime(String file_path)
    {
        var file = normalizePath(file_path);
        DateTime date;
        this.tracked_files.TryRemove(file, out date);
    }

    /// <summary>
    /// Opens the index exclusively, retrying until the open succeeds, runs the action on the
    /// stream, then disposes the stream to release the lock.
    /// </summary>
    private void withDataFile(Action<FileStream> action, FileAccess acc)
    {
        while (true)
        {
            FileStream f;
            try
            {
                // FileShare.None makes any other open of the index fail until this stream is
                // disposed, and that failure drives the retry below.
                f = new FileStream(GetIndexPath(), FileMode.OpenOrCreate, acc, FileShare.None);
            }
            catch (Exception ex) when (!(ex is DirectoryNotFoundException))
            {
                // Any open failure except DirectoryNotFoundException leads to a wait and another
                // attempt. DirectoryNotFoundException propagates.
                var delay = BookkeepingFileHandeOpeningRetryIntervalms;
                Thread.Sleep(delay);
                continue;
            }
            // Exceptions thrown by the action are not retried. They propagate after the stream is
            // disposed.
            using (f)
            {
                action(f);
                break;
            }
        }
    }

    /// <summary>
    /// Example: if the directory string is C:\cache, then C:\cache\a\model.glb becomes \a\model.
    /// </summary>
    private string normalizePath(String path)
    {
        path = Path.GetFullPath(path);
        string ext = Path.GetExtension(path);
        return path.Substring(0, path.Length - ext.Length).Replace((string)this.directory, "");
    }

    /// <summary>
    /// Tries to parse line and if fails, then exception is thrown.
    /// </summary>
    private static KeyValuePair<string, Tuple<DateTime, List<int>>> parseTrackingEntry(string line)
    {
        // Fields are separated by single spaces, so a key containing a space would be split apart.
        var components = line.Split(' ');
        var _processes = new List<int>();
        // components[2] must exist, so a line with no process ids or a malformed line throws. That
        // exception propagates out of the surrounding withDataFile call.
        var _ = components[2].Split(',');
        foreach (var _id in _)
            _processes.Add(int.Parse(_id.Replace("{", string.Empty).Replace("}", string.Empty)));
        var file = components[0];
        var creation_date = DateTime.FromBinary(Int64.Parse(components[1]));
        return new KeyValuePair<string, Tuple<DateTime, List<int>>>(file, new Tuple<DateTime, List<int>>(creation_date, _processes));
    }

    /// <summary>
    /// Sums only the files directly in the directory, not those in subdirectories, and rounds down
    /// to whole MB.
    /// </summary>
    private long getSizeOccupied()
    {
        var sz = (from f in new DirectoryInfo((string)directory).EnumerateFiles() select f.Length).Sum() / (1024L * 1024L);
        return sz;
    }

    /// <summary>
    /// Free space on the index file's drive, rounded down to whole MB.
    /// </summary>
    protected long GetAvailableSpace()
    {
        long free_space = new DriveInfo(GetIndexPath()).AvailableFreeSpace / (1024 * 1024);
        return free_space;
    }

    /// <summary>
    /// Groups keys by the path before their last backslash, keeping each group's latest time. Only
    /// the newest size groups survive. Example: size 2 with A at t3, B at t1 and C at t2 sorts A,
    /// C, B, so B's entries and directory are deleted.
    /// </summary>
    public void LimitEntries(int size)
    {
        withDataFile((file_handle) => {
            MergeIndex(file_handle);
            var tracked_files = new Dictionary<string, DateTime>();
            foreach (var file in files.Keys)
            {
                try
                {
                    // A key with no backslash makes Substring throw; the catch skips that key.
                    var dir = file.Substring(0, file.LastIndexOf(@"\"));
                    var date = files[file].Item1;
                    DateTime existing;
                    if (tracked_files.TryGetValue(dir, out existing))
                    {
                        tracked_files[dir] = date < existing ? existing : date;
                    }
                    else
                    {
                        tracked_files.Add(dir, date);
                    }
                }
                catch
                {

                }

            }

            if (tracked_files.Keys.Count > size)
            {
                var full_path = Path.GetFullPath((string)this.directory);
                var by_access_dates = tracked_files.Keys.OrderByDescending(e => tracked_files[e]).ToList();
                // Everything past the first size groups in newest-first order is deleted.
                var to_delete = by_access_dates.GetRange(size, by_access_dates.Count - size);
                foreach (var file in files.Keys)
                {
                    try
                    {
                        var dir = file.Substring(0, file.LastIndexOf(@"\"));
                        if (to_delete.Contains(dir))
                        {
                            Tuple<DateTime, List<int>> deleted;
                            this.files.TryRemove(file, out deleted);
                            this.dirty = true;
                            // Removing entries while enumerating the keys is allowed for
                            // ConcurrentDictionary.
                            if (Directory.Exists(Path.Combine(full_path, dir)))
                            {
                                Directory.Delete(Path.Combine(full_path, dir), true);
                            }
                        }
                    }
                    catch
                    {

                    }
                }
            }

            if (this.dirty)
                saveTrackingData(file_handle);
        }, FileAccess.ReadWrite);
    }

    /// <summary>
    /// Loads the index under the lock, skipping lines older than three weeks. A parse failure
    /// propagates to the constructor.
    /// </summary>
    private ConcurrentDictionary<string, Tuple<DateTime, List<int>>> readTrackingData(string bookkeeping_file)
    {
        var files__ = new ConcurrentDictionary<string, Tuple<DateTime, List<int>>>();

        if (File.Exists(bookkeeping_file))
        {
            withDataFile((file_handle) =>
            {
                using (var reader = new StreamReader(file_handle))
                {
                    var lines = reader.ReadToEnd().Split('\n');
                    var lines_ = lines.Where((v) => v.Length > 0).ToArray();

                    // Reassigned inside the lambda; the captured variable carries the result out
                    // to the return.
                    files__ = new ConcurrentDictionary<string, Tuple<DateTime, List<int>>>();

                    foreach (var line in lines_)
                    {
                        var created_file_record = parseTrackingEntry(line);
                        if (DateTime.UtcNow - created_file_record.Value.Item1 > TimeSpan.FromHours(3 * 7 * 24))
                            continue;
                        files__.AddOrUpdate(created_file_record.Key, created_file_record.Value, (key, val) => val);
                    }
                }
            }, FileAccess.Read);
        }

        return files__;
    }

    /// <summary>
    /// Deletes top-level files whose normalized path is not in the given set, apart from the index.
    /// The stream is opened read-only, so merged changes are not saved here.
    /// </summary>
    private void removeFilesIfLargerThan(ISet<string> registered_directories)
    {
        this.withDataFile((file_handle) => {
            MergeIndex(file_handle);
            foreach (var file in Directory.EnumerateFiles((string)directory).Where((e) => !registered_directories.Contains(normalizePath(e))).Where((e) => e != this.GetIndexPath()))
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

    // returns amount of space freed, in MB
    private long deleteFiles(string file_path)
    {
        var dir_info = new DirectoryInfo(Path.Combine((string)directory, Path.GetDirectoryName(file_path)));
        var files_in_directory = dir_info.Exists ? dir_info.GetFiles($"{Path.GetFileName(file_path)}.*") : new FileInfo[0];

        long space_freed = 0;
        foreach (var file in files_in_directory)
        {
            if (!file.Exists)
                continue;
            try
            {
                file.Delete();
                space_freed += file.Length;
            }
            catch (Exception)
            {
            }
        }

        Tuple<DateTime, List<int>> removed;
        files.TryRemove(file_path, out removed);
        dirty = true;
        // Integer division, so anything under 1 MB counts as 0.
        return space_freed / (1024 * 1024);
    }
}
