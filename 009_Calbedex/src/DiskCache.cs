/*
 * Keeps a cache folder bounded by tracking its files in an index file that several processes share
 * under an exclusive file lock. Each index entry maps an extension-stripped, root-relative key to
 * a last-use UTC time and the IDs of the processes that registered it. Entries last used more than
 * 504 hours (21 days) ago are dropped on load and merge. Changes go through WithIndexFile:
 * MergeIndex folds the on-disk entries into memory, and SaveIndex rewrites the whole file.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

sealed class DiskCache
{
	public readonly CacheDirectory Root;
	/// <summary>
	/// Set whenever the in-memory entries differ from the file. Evict and KeepRecentDirectories
	/// save only when it is set, and TrimIfDirty skips eviction when it is clear.
	/// </summary>
	bool isDirty;

	public DiskCache(string rootPath)
	{
		this.Root = new CacheDirectory(rootPath);
		// Only the cleanup of top-level files missing from the index is guarded, so a failure
		// there does not stop construction; a malformed index line still throws from LoadIndex.
		this.entries = this.LoadIndex(this.GetIndexPath());
		try
		{
			HashSet<string> knownPaths = new(this.entries.Keys);
			this.DeleteUnindexedFiles(knownPaths);
		}
		catch
		{
		}
	}

	static readonly string IndexFileName = StringTable.Get(319342050);

	public string GetIndexPath() => Path.Combine(this.Root, IndexFileName);

	[DllImport("USER32.DLL", EntryPoint = "GetForegroundWindow")]
	public static extern IntPtr GetForegroundWindow();

	/// <summary>
	/// Keys registered in this instance's lifetime, which Evict never removes; Refresh clears it
	/// and ForgetAccess drops one key.
	/// </summary>
	readonly ConcurrentDictionary<string, DateTime> lastAccess = new();
	/// <summary>
	/// Key → (last-use UTC time, process IDs that registered the key).
	/// </summary>
	ConcurrentDictionary<string, Tuple<DateTime, List<int>>> entries;

	/// <summary>
	/// Needs no index. Each deletion swallows its own failure, so one locked folder does not stop
	/// the rest, but GetDirectories is unguarded and throws if rootPath is missing.
	/// </summary>
	public static void CleanupStaleDirectories(string rootPath)
	{
		try
		{
			string firstDirectory = Path.Combine(rootPath, StringTable.Get(319342040));
			if (Directory.Exists(firstDirectory))
			{
				Directory.Delete(firstDirectory, true);
			}
		}
		catch
		{
		}

		try
		{
			string secondDirectory = Path.Combine(rootPath, StringTable.Get(319342023));
			if (Directory.Exists(secondDirectory))
			{
				Directory.Delete(secondDirectory, true);
			}
		}
		catch
		{
		}

		foreach (var directory in Directory.GetDirectories(rootPath))
		{
			if (directory.Contains(StringTable.Get(319341108)))
			{
				try
				{
					Directory.Delete(directory, true);
				}
				catch
				{
				}
			}
		}
	}

	/// <summary>
	/// With an index, clearing lastAccess makes all of this process's entries evictable before a
	/// default-check eviction. Without one, every subfolder of the root is deleted instead, and
	/// top-level files are left.
	/// </summary>
	public void Refresh()
	{
		this.lastAccess.Clear();
		if (File.Exists(this.GetIndexPath()))
		{
			this.Evict(null, null);
			return;
		}

		foreach (var directory in Directory.GetDirectories(this.Root))
		{
			try
			{
				Directory.Delete(directory, true);
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Returns true while more space must be freed; both arguments are whole megabytes.
	/// </summary>
	public delegate bool EvictionCheck(long usedMb, long totalMb);

	public void TrimIfDirty(EvictionCheck evictionCheck)
	{
		if (!this.isDirty)
			return;

		this.Evict(evictionCheck, null);
	}

	/// <summary>
	/// Writes one line per entry (key, separator, DateTime.ToBinary value, separator, joined
	/// process IDs), starting at position 0. The writer uses leaveOpen, so closing it leaves the
	/// caller's stream open.
	/// </summary>
	void SaveIndex(FileStream stream)
	{
		stream.Seek(0, SeekOrigin.Begin);
		StreamWriter writer = new(stream, Encoding.UTF8, 1024, true);
		foreach (var entry in this.entries)
		{
			var processIds = string.Join(StringTable.Get(319341091), entry.Value.Item2);
			string line =
				entry.Key +
				StringTable.Get(319341099) + entry.Value.Item1.ToBinary() +
				StringTable.Get(319341099) + processIds + Environment.NewLine;
			writer.Write(line);
		}

		writer.Flush();
		// Truncates at the end of what was written, so a shorter index keeps no stale tail from
		// the old file.
		stream.SetLength(stream.Position);
		writer.Close();
	}

	/// <summary>
	/// Passing the caller's open indexStream avoids a second open that would conflict with its
	/// FileShare.None handle.
	/// </summary>
	void Evict(EvictionCheck evictionCheck, FileStream indexStream)
	{
		Action<FileStream> run = stream =>
		{
			this.MergeIndex(stream);
			HashSet<string> knownFiles = new(this.entries.Keys);
			foreach (var file in Directory.EnumerateFiles(this.Root).Where(path => !knownFiles.Contains(this.ToKey(path))))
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

			long usedMb = this.GetUsedSpaceMb();
			long freeMb = this.GetFreeSpaceMb();
			long totalMb = usedMb + freeMb;
			// Default threshold is 90% of used plus free, clamped to 5,000–50,000 MB. For example,
			// a 20,000 MB total gives 18,000, so eviction runs while usage exceeds 18,000 MB; a
			// 100,000 MB total gives min(50000, 90000) = 50,000.
			EvictionCheck check = evictionCheck ??
				((used, total) => Math.Min(50000, Math.Max(5000, (long)(0.9 * total))) < used);
			int processId = Process.GetCurrentProcess().Id;
			// Candidates are entries untouched in this session that list the current process ID,
			// oldest first. ToList snapshots them so RemoveEntry can change entries inside the
			// loop.
			foreach (var entry in this.entries
				.Where(candidate => !this.lastAccess.ContainsKey(candidate.Key))
				.OrderBy(candidate => candidate.Value.Item1)
				.ToList()
				.Where(candidate => candidate.Value.Item2.Contains(processId))
				.OrderBy(candidate => candidate.Value.Item1)
				.ToList())
			{
				if (!check(usedMb, totalMb))
					break;

				// RemoveEntry returns whole megabytes, so an entry whose files total under 1 MB
				// leaves usedMb unchanged.
				usedMb -= this.RemoveEntry(entry.Key);
			}

			if (this.isDirty)
			{
				this.SaveIndex(stream);
			}

			this.isDirty = false;
		};
		if (indexStream == null)
			this.WithIndexFile(run, FileAccess.ReadWrite);
		else
			run(indexStream);
	}

	public void AddAndTrim(IEnumerable<string> paths, EvictionCheck evictionCheck, FileStream indexStream)
	{
		this.RegisterFiles(paths, indexStream);
		this.Evict(evictionCheck, indexStream);
	}

	/// <summary>
	/// Stamps each key with the current time and replaces its process list with only this process's
	/// ID. The later merge then adds back IDs that other processes recorded in the file, keeping
	/// the later time.
	/// </summary>
	public void RegisterFiles(IEnumerable<string> paths, FileStream indexStream)
	{
		Action<FileStream> register = stream =>
		{
			this.isDirty = true;
			foreach (var path in paths)
			{
				string key = this.ToKey(path);
				this.entries[key] = new Tuple<DateTime, List<int>>(DateTime.UtcNow,
					new List<int> { Process.GetCurrentProcess().Id }
				);

				this.lastAccess[key] = DateTime.UtcNow;
			}

			this.MergeIndex(stream);
			this.SaveIndex(stream);
		};
		if (indexStream == null)
			this.WithIndexFile(register, FileAccess.ReadWrite);
		else
			register(indexStream);
	}

	/// <summary>
	/// Deletes files in the key's folder matching its name plus a pattern, counting only bytes
	/// actually deleted. The entry leaves the index even when a deletion fails. Returns megabytes
	/// rounded down.
	/// </summary>
	long RemoveEntry(string key)
	{
		long freedBytes = 0;
		string directory = Path.Combine(this.Root, Path.GetDirectoryName(key));
		string name = Path.GetFileName(key);
		foreach (var file in Directory.Exists(directory) ? new DirectoryInfo(directory).GetFiles(name + StringTable.Get(319341075)) : new FileInfo[0])
		{
			if (file.Exists)
			{
				try
				{
					long length = file.Length;
					file.Delete();
					freedBytes += length;
				}
				catch (Exception)
				{
				}
			}
		}

		this.entries.TryRemove(key, out _);
		this.isDirty = true;
		return freedBytes / 1048576L;
	}

	/// <summary>
	/// A missing index gives an empty dictionary. When a key appears on several lines, the first
	/// line wins, because the update callback keeps the existing value.
	/// </summary>
	ConcurrentDictionary<string, Tuple<DateTime, List<int>>> LoadIndex(string indexPath)
	{
		ConcurrentDictionary<string, Tuple<DateTime, List<int>>> loaded = new();
		if (File.Exists(indexPath))
		{
			this.WithIndexFile(stream =>
			{
				using (StreamReader reader = new(stream))
				{
					string[] lines = reader
						.ReadToEnd()
						.Split('\n')
						.Where(line => line.Length > 0)
						.ToArray();

					loaded = new ConcurrentDictionary<string, Tuple<DateTime, List<int>>>();
					foreach (var line in lines)
					{
						var entry = DiskCache.ParseEntry(line);
						if (!(DateTime.UtcNow - entry.Value.Item1 <= TimeSpan.FromHours(504)))
							continue;

						loaded.AddOrUpdate(entry.Key, entry.Value,
							(existingKey, existingValue) => existingValue
						);
					}
				}
			}, FileAccess.Read);
		}

		return loaded;
	}

	/// <summary>
	/// Only files directly in Root are checked, and the index file itself is kept. knownPaths is
	/// captured before the merge, so keys that MergeIndex adds do not protect their files here.
	/// </summary>
	void DeleteUnindexedFiles(ISet<string> knownPaths) => this.WithIndexFile(stream =>
	{
		this.MergeIndex(stream);
		IEnumerable<string> orphans = Directory.EnumerateFiles(this.Root)
			.Where(path => !knownPaths.Contains(this.ToKey(path)));
		foreach (var orphan in orphans.Where(path => path != this.GetIndexPath()))
		{
			try
			{
				File.Delete(orphan);
			}
			catch
			{
			}
		}
	}, FileAccess.Read);

	/// <summary>
	/// Reads from the stream's current position. New keys inside the 504-hour window are added. For
	/// known keys, the file's IDs are added in place to the stored list, and the later time is kept
	/// if it is within the window. For example, memory (10:00, {4}) and file (12:00, {4,7}) give
	/// (12:00, {4,7}) and set isDirty.
	/// </summary>
	public void MergeIndex(FileStream stream)
	{
		if (File.Exists(this.GetIndexPath()))
		{
			StreamReader reader = new(stream);
			string[] lines = reader.ReadToEnd().Split('\n');
			foreach (var line in lines
					.Where(text => text.Length > 0)
					.ToArray()
				)
			{
				var entry = DiskCache.ParseEntry(line);
				if (!this.entries.Keys.Contains(entry.Key))
				{
					if (DateTime.UtcNow - entry.Value.Item1 <= TimeSpan.FromHours(504))
					{
						this.entries.AddOrUpdate(entry.Key, entry.Value,
							(existingKey, existingValue) => existingValue
						);

						this.isDirty = true;
					}
				}
				else
				{
					var knownProcessIds = this.entries[entry.Key].Item2;
					var knownTime = this.entries[entry.Key].Item1;
					var fileProcessIds = entry.Value.Item2;
					var fileTime = entry.Value.Item1;
					foreach (var processId in fileProcessIds)
					{
						if (knownProcessIds.Contains(processId))
						{
							continue;
						}

						knownProcessIds.Add(processId);
						this.isDirty = true;
					}

					DateTime latest;
					if (knownTime < fileTime)
					{
						this.isDirty = true;
						latest = fileTime;
					}
					else
					{
						latest = knownTime;
					}

					if (DateTime.UtcNow - latest <= TimeSpan.FromHours(504))
					{
						this.entries[entry.Key] = new Tuple<DateTime, List<int>>(latest, knownProcessIds);
					}
				}
			}
		}
	}

	public void ForgetAccess(string path)
	{
		string key = this.ToKey(path);
		this.lastAccess.TryRemove(key, out _);
	}

	/// <summary>
	/// Opens the index, creating it if absent, and disposes the stream even when the action throws.
	/// </summary>
	void WithIndexFile(Action<FileStream> action, FileAccess access)
	{
		while (true)
		{
			try
			{
				// FileShare.None gives one instance exclusive use of the index at a time. An I/O
				// failure, such as the index being held by another instance, is retried every 50 ms
				// with no limit; other failures, such as a malformed index line or a missing root
				// folder, propagate.
				FileStream stream = new FileStream(this.GetIndexPath(), FileMode.OpenOrCreate, access, FileShare.None);
				try
				{
					action(stream);
					break;
				}
				finally
				{
					stream.Dispose();
				}
			}
			catch (IOException ex) when (!(ex is DirectoryNotFoundException))
			{
				Thread.Sleep(50);
			}
		}
	}

	/// <summary>
	/// Keys drop the last extension and replace the root text, so files differing only in their
	/// final extension share one key.
	/// </summary>
	string ToKey(string path)
	{
		path = Path.GetFullPath(path);
		string extension = Path.GetExtension(path);
		return path
			.Substring(startIndex: 0, path.Length - extension.Length)
			.Replace(this.Root, StringTable.Get(319344355));
	}

	/// <summary>
	/// Expects three space-separated fields: key, DateTime binary value, and comma-separated
	/// process IDs. Two fixed strings are stripped from each ID before int.Parse, and fewer fields
	/// or non-numeric text throw.
	/// </summary>
	static KeyValuePair<string, Tuple<DateTime, List<int>>> ParseEntry(string line)
	{
		string[] parts = line.Split(' ');
		List<int> processIds = new();
		foreach (var processId in parts[2].Split(','))
			processIds.Add(int.Parse(
				processId
				.Replace(StringTable.Get(319344206), string.Empty)
				.Replace(StringTable.Get(319344198), string.Empty)
			));

		string key = parts[0];
		DateTime time = DateTime.FromBinary(long.Parse(parts[1]));
		return new KeyValuePair<string, Tuple<DateTime, List<int>>>(key,
			new Tuple<DateTime, List<int>>(time, processIds)
		);
	}

	/// <summary>
	/// Counts only files directly in Root, not in subfolders.
	/// </summary>
	long GetUsedSpaceMb() => new DirectoryInfo(this.Root).EnumerateFiles().Sum(file => file.Length) / 1048576L;

	/// <summary>
	/// Free space on the drive holding the index, in whole megabytes.
	/// </summary>
	protected long GetFreeSpaceMb() => new DriveInfo(this.GetIndexPath()).AvailableFreeSpace / 1048576L;

	/// <summary>
	/// Groups keys by the text before the last separator and takes each group's newest time.
	/// Folders beyond the maxDirectories most recent are deleted along with their entries. For
	/// example, groups A (day 3), B (day 1) and C (day 2) with a maximum of 2 remove B. A key
	/// lacking the separator makes Substring throw, and the catch skips it.
	/// </summary>
	public void KeepRecentDirectories(int maxDirectories)
	{
		Action<FileStream> trim = stream =>
		{
			this.MergeIndex(stream);
			Dictionary<string, DateTime> lastUsed = new();

			foreach (var key in this.entries.Keys)
			{
				try
				{
					string directory = key.Substring(
						startIndex: 0,
						key.LastIndexOf(StringTable.Get(319342074))
					);

					var time = this.entries[key].Item1;
					if (lastUsed.TryGetValue(directory, out DateTime knownTime))
					{
						lastUsed[directory] = time < knownTime ? knownTime : time;
					}
					else
					{
						lastUsed.Add(directory, time);
					}
				}
				catch
				{
				}
			}

			if (lastUsed.Keys.Count > maxDirectories)
			{
				string rootPath = Path.GetFullPath(this.Root);
				List<string> ordered = lastUsed.Keys.OrderByDescending(directory => lastUsed[directory]).ToList();
				// Everything after the first maxDirectories in newest-first order is stale.
				List<string> stale = ordered.GetRange(maxDirectories, ordered.Count - maxDirectories);
				foreach (var key in this.entries.Keys)
				{
					try
					{
						string directory = key.Substring(0, key.LastIndexOf(StringTable.Get(319342074)));
						if (stale.Contains(directory))
						{
							this.entries.TryRemove(key, out _);
							this.isDirty = true;
							if (Directory.Exists(Path.Combine(rootPath, directory)))
							{
								// Runs for the first key of a stale folder; later keys find the
								// folder already gone.
								Directory.Delete(Path.Combine(rootPath, directory), true);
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
				this.SaveIndex(stream);
			}
		};

		this.WithIndexFile(trim, FileAccess.ReadWrite);
	}
}
