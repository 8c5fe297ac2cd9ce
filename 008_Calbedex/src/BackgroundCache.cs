/*
 * Runs a pool of worker threads that walk a shared list of point-cloud sources, process the
 * eligible ones and queue cache entries for them, while a separate flush thread moves those queued
 * entries into per-index files of a primary and an optional secondary disk store. Initialize stops
 * the workers and installs a new list, format, size limit and policy. Workers claim items by
 * advancing a cursor under a lock on the shared state. Items that need a second pass go on a queue
 * where callers can take them with PeekItem and DeferCurrent, and the callback's result is queued
 * for the secondary store. Dispose stops the workers, then the flush thread, then force-saves both
 * stores.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;

internal sealed class BackgroundCache : IDisposable
{
    private readonly FlushWorker flushWorker;
    private readonly DiskStore primaryStore;
    private readonly DiskStore secondaryStore;
    private readonly SharedState state;
    /// <summary>
    /// Each worker starts its thread in its own constructor, so the pool is already polling when
    /// the constructor returns.
    /// </summary>
    private readonly List<CacheWorker> workers = new List<CacheWorker>();

    public BackgroundCache(int workerCount, int storeSize, string cacheFolder, Func<string, CacheFile> createFile, bool useSecondaryStore = false)
    {
        workers = new List<CacheWorker>();

        // Without a file factory no store is built, and every later step that needs a path sees
        // null and writes nothing. The 500 is the interval that DiskStore.Flush uses in its save
        // predicate.
        this.primaryStore = createFile == null ? null : new DiskStore(storeSize, cacheFolder, createFile, 500, StringResources.GetString(-1362714469));

        // The secondary store needs both the flag and a factory; it uses a 400 interval.
        this.secondaryStore = (!useSecondaryStore) || createFile == null ? null : new DiskStore(storeSize, cacheFolder, createFile, 400, StringResources.GetString(-1362713819));

        // The item list starts empty with itemCount 0, so workers find no work until Initialize
        // runs.
        state = new SharedState(new List<PointCloudSource>(), this.primaryStore, this.secondaryStore);

        for (int i = 0; i < workerCount; i++)
        {
            this.workers.Add(new CacheWorker(state, i));
        }

        flushWorker = new FlushWorker(state);
    }

    /// <summary>
    /// Returns null when there is no secondary store, the index is past its size, or that slot is
    /// null.
    /// </summary>
    public string GetSecondaryPath(int index)
    {
        return this.secondaryStore?.GetEntryPath(index) ?? null;
    }

    /// <summary>
    /// Shows the head of the second-pass queue without removing it.
    /// </summary>
    public PointCloudSource PeekItem()
    {
        if (state.queue.TryPeek(out var item))
            return item;
        return null;
    }

    /// <summary>
    /// The callback is registered before the item leaves the queue. The owning worker waits until
    /// the item is gone from the queue and then removes the callback, so this order lets it find
    /// the callback. A second TryAdd for the same item keeps the first callback. IsDeferred stops
    /// the item from being queued again if it is processed again.
    /// </summary>
    public void DeferCurrent(Func<string> callback)
    {
        if (state.queue.TryPeek(out var item))
        {
            item.IsDeferred = true;
            state.pendingCallbacks.TryAdd(item, callback);
            state.queue.TryDequeue(out _);
        }
    }

    /// <summary>
    /// Pausing breaks each worker's inner loop, and the worker clears the flag itself and resumes
    /// from the same cursor. This method does not wait for the workers. Items still waiting for a
    /// second pass are dropped. A worker holding one finds no callback and just forgets it.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < workers.Count; i++)
        {
            workers[i].pauseRequested = true;
            continue;
        }

        state.queue = new ConcurrentQueue<PointCloudSource>();
        state.pendingCallbacks.Clear();
    }

    /// <summary>
    /// The workers are joined first so that none adds entries once the flush thread has stopped.
    /// The forced flush then saves both stores whatever their pending count.
    /// </summary>
    public void Dispose()
    {
        for (int i = 0; i < workers.Count; i++)
        {
            workers[i].Dispose();
            continue;
        }
        flushWorker.Dispose();

        if (primaryStore != null)
            this.primaryStore.Flush(true);
        if (secondaryStore != null)
            this.secondaryStore.Flush(true);
    }

    /// <summary>
    /// Rewrites the item's entry in both stores at once with Replace, bypassing the pending lists
    /// and the flush thread. A store is skipped when the item's index has no path there.
    /// </summary>
    public void SaveItem(PointCloudSource source)
    {
        lock (state)
        {
            if (primaryStore != null)
            {
                string path = primaryStore.GetEntryPath(source.GetIndex());
                if (path != null)
                {
                    string entry = CachePaths.Combine(source, path);
                    primaryStore.Update(source.GetIndex(), entry);
                }
            }

            if (secondaryStore != null)
            {
                string path = secondaryStore.GetEntryPath(source.GetIndex());
                if (path != null)
                {
                    string entry = CachePaths.Combine(source, path);
                    secondaryStore.Update(source.GetIndex(), entry);
                }
            }
        }
    }

    /// <summary>
    /// An unforced flush only saves after more than 100 inserts. The check on entry 0 skips a store
    /// that has no files or whose first slot is null.
    /// </summary>
    public void FlushStores()
    {
        lock (state)
        {
            if (primaryStore != null && primaryStore.GetEntryPath(0) != null && primaryStore.GetEntryPath(0) != string.Empty)
                primaryStore.Flush(false);

            if (secondaryStore != null && secondaryStore.GetEntryPath(0) != null && secondaryStore.GetEntryPath(0) != string.Empty)
                secondaryStore.Flush(false);
        }
    }

    /// <summary>
    /// Workers are stopped first so that none is partway through an item when the list is replaced.
    /// With ten items, itemCount becomes 10 and the workers together claim indexes 0 to 9, each
    /// exactly once.
    /// </summary>
    public void Initialize(IPointCloudProcessor format, List<PointCloudSource> items, ulong sizeLimit, SourcePolicy policy, List<ResultEntry> results)
    {
        StopWorkers();
        lock (state)
        {
            state.policy = policy;
            state.format = format;
            state.sizeLimit = sizeLimit;
            state.items = items;
            state.nextIndex = 0;
            state.itemCount = items.Count;
        }
    }

    /// <summary>
    /// Clearing the list makes every worker stop at its next claim. All pause flags are raised
    /// before any wait begins, so the workers wind down in parallel rather than one after another.
    /// </summary>
    public void StopWorkers()
    {
        lock (state)
        {
            state.items = null;
            state.nextIndex = 0;
            state.itemCount = 0;
        }

        int count = workers.Count;
        for (int i = 0; i < count; i++)
        {
            workers[i].pauseRequested = true;
        }
        for (int i = 0; i < count; i++)
        {
            workers[i].PauseAndWait();
        }
        for (int i = 0; i < count; i++)
        {
            workers[i].pauseRequested = false;
        }
    }

    /// <summary>
    /// True while any worker holds an item it has claimed but not finished.
    /// </summary>
    public bool HasActiveWork()
    {
        return workers.Any(worker => worker.current != null);
    }

    /// <summary>
    /// Drains the pending lists every flushDelay milliseconds. Exceptions are swallowed, and the
    /// loop starts again after a sleep until stopRequested is set.
    /// </summary>
    private sealed class FlushWorker : IDisposable
    {
        public bool flushRequested;
        public bool stopRequested;
        public Thread thread;
        public readonly SharedState state;

        public FlushWorker(SharedState state)
        {
            this.state = state;
            thread = new Thread(() =>
            {
                while (!stopRequested)
                {
                    try
                    {
                        // Drains the pending lists about every flushDelay milliseconds until
                        // Dispose raises flushRequested, and once more after it.
                        while (!flushRequested)
                        {
                            Thread.Sleep(this.state.flushDelay);
                            lock (this.state)
                            {
                                // Workers create this list lazily. They only add to it when the
                                // primary store gave a path, so the primary store exists here.
                                // Item1 is the entry and Item2 the file index.
                                if (this.state.pendingWrites != null && this.state.pendingWrites.Count > 0)
                                {
                                    foreach (Tuple<string, int> write in this.state.pendingWrites)
                                    {
                                        this.state.primaryStore.Insert(write.Item2, write.Item1);
                                    }
                                    this.state.pendingWrites.Clear();
                                }

                                if (this.state.pendingUpdates != null && this.state.pendingUpdates.Count > 0 && this.state.secondaryStore != null)
                                {
                                    foreach (Tuple<string, int> update in this.state.pendingUpdates)
                                    {
                                        this.state.secondaryStore.Insert(update.Item2, update.Item1);
                                    }
                                    this.state.pendingUpdates.Clear();
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Clearing the flag after Dispose sets it lets the outer loop decide,
                        // through stopRequested, whether to drain again or exit.
                        flushRequested = false;
                    }
                    Thread.Sleep(this.state.flushDelay);
                }
            });
            thread.Name = StringResources.GetString(-1362713856);
            thread.Start();
            thread.IsBackground = true;
            flushRequested = false;
            stopRequested = false;
        }

        /// <summary>
        /// stopRequested is set before flushRequested so that the outer loop ends as soon as the
        /// inner loop exits. Join then waits for the current sleep and drain to finish.
        /// </summary>
        public void Dispose()
        {
            stopRequested = true;
            flushRequested = true;
            thread.Join();
            flushRequested = false;
        }
    }

    /// <summary>
    /// Used as the lock for the lists and the cursor. The queue and callback map are concurrent
    /// collections and are touched outside that lock.
    /// </summary>
    private sealed class SharedState
    {
        public List<PointCloudSource> items;
        public List<Tuple<string, int>> pendingWrites;
        public List<Tuple<string, int>> pendingUpdates;
        /// <summary>
        /// Workers take items[nextIndex] while nextIndex is below itemCount.
        /// </summary>
        public int nextIndex;
        public int itemCount;
        public readonly DiskStore primaryStore;
        public readonly DiskStore secondaryStore;
        /// <summary>
        /// Items whose GetSize() is at or above this are skipped.
        /// </summary>
        public double sizeLimit;
        public SourcePolicy policy;
        public IPointCloudProcessor format;
        public ConcurrentQueue<PointCloudSource> queue = new ConcurrentQueue<PointCloudSource>();
        public ConcurrentDictionary<PointCloudSource, Func<string>> pendingCallbacks = new ConcurrentDictionary<PointCloudSource, Func<string>>();
        /// <summary>
        /// Sleep intervals in milliseconds.
        /// </summary>
        public int workerDelay = 5;
        public int flushDelay = 5;

        public SharedState(List<PointCloudSource> items, DiskStore primaryStore, DiskStore secondaryStore = null)
        {
            this.items = items;
            this.primaryStore = primaryStore;
            this.secondaryStore = secondaryStore;
        }

        /// <summary>
        /// Swaps in a new queue rather than clearing the old one.
        /// </summary>
        public void ResetQueue()
        {
            queue = new ConcurrentQueue<PointCloudSource>();
            pendingCallbacks.Clear();
        }
    }

    /// <summary>
    /// Holds one CacheFile per index, named folder plus prefix plus index. pendingCount counts
    /// inserts since the last flush.
    /// </summary>
    public sealed class DiskStore
    {
        private readonly CacheFile[] files;
        private int pendingCount;
        private readonly string folder;
        private readonly int interval;
        private readonly string prefix;

        public DiskStore(int size, string folder, Func<string, CacheFile> factory, int interval, string prefix)
        {
            this.folder = folder;
            this.prefix = prefix;
            // files is still null while this runs, so GetEntryPath skips its checks and only
            // builds the path. Size 3 gives prefix0, prefix1 and prefix2 inside folder.
            files = Enumerable.Range(0, size).Select(i => factory(GetEntryPath(i))).ToArray();
            this.interval = interval;
        }

        /// <summary>
        /// Indexes at or past the store size are ignored.
        /// </summary>
        public void Update(int index, string entry)
        {
            if (index < files.Length)
                files[index].Replace(entry);
        }

        /// <summary>
        /// Appends a one-entry list and counts it towards the unforced flush threshold.
        /// </summary>
        public void Insert(int index, string entry)
        {
            if (index < files.Length)
            {
                Interlocked.Increment(ref pendingCount);
                files[index].Append(new List<string>() { entry }, null);
            }
        }

        /// <summary>
        /// With 100 pending inserts an unforced call returns; with 101 it saves. For interval 500
        /// and index 2, the predicate is true once elapsed exceeds 500 + 1000 / 2.5 = 900, or
        /// exceeds 0.9 × length / 1500.
        /// </summary>
        public void Flush(bool force)
        {
            if (pendingCount <= 100 && !force)
                return;

            Interlocked.Exchange(ref pendingCount, 0);
            for (int index = 0; index < files.Length; index++)
            {
                if (files[index] == null)
                    continue;
                files[index].Save((elapsed, length) =>
                    interval + index * interval / 2.5 < elapsed
                    || 0.9 * length / (interval + index * interval) < elapsed);
            }
        }

        /// <summary>
        /// Returns null past the store size or for a null slot.
        /// </summary>
        public string GetEntryPath(int index)
        {
            if (files != null && index >= files.Length)
                return null;
            if (files != null && files[index] == null)
                return null;
            return Path.Combine(folder, prefix + index.ToString());
        }
    }

    private sealed class CacheWorker : IDisposable
    {
        public readonly int index;
        public PointCloudSource current;
        /// <summary>
        /// Passed by ref to Process, so any replacement Process makes is kept for the next item.
        /// </summary>
        public byte[] buffer1;
        public byte[] buffer2;
        private readonly SharedState state;
        /// <summary>
        /// The item this worker put on the second-pass queue. While it is set, the worker claims no
        /// new items.
        /// </summary>
        private PointCloudSource deferred;
        public bool pauseRequested;
        public bool stopRequested;
        public Thread thread;

        public CacheWorker(SharedState state, int index)
        {
            this.state = state;
            this.index = index;
            thread = new Thread(Run);
            thread.Name = StringResources.GetString(-1362713831);
            thread.Start();
            thread.IsBackground = true;
            buffer1 = new byte[8192];
            buffer2 = new byte[8192];
            current = null;
            pauseRequested = false;
            stopRequested = false;
        }

        private void Run()
        {
            while (!stopRequested)
            {
                try
                {
                    while (!pauseRequested)
                    {
                        PointCloudSource waiting = deferred;
                        if (waiting != null)
                        {
                            if (!state.queue.Contains(waiting))
                            {
                                // When a pause is pending, or no callback was registered, the
                                // callback is skipped but the deferred item is still released.
                                if (state.pendingCallbacks.TryRemove(waiting, out var callback) && !pauseRequested && callback != null)
                                {
                                    string entry = callback();
                                    if (entry != null && state.secondaryStore != null)
                                    {
                                        lock (state)
                                        {
                                            if (state.pendingUpdates == null)
                                                state.pendingUpdates = new List<Tuple<string, int>>();
                                            state.pendingUpdates.Add(new Tuple<string, int>(entry, waiting.GetIndex()));
                                        }
                                    }
                                }
                                deferred = null;
                            }
                        }
                        else
                        {
                            PointCloudSource item = null;
                            lock (state)
                            {
                                // A break here leaves the inner loop. The finally block resets the
                                // pause flag, so an idle worker polls again every workerDelay
                                // milliseconds.
                                if (state.items == null)
                                    break;
                                if (state.itemCount - state.nextIndex == 0)
                                    break;
                                // current is set under the same lock that advances the cursor, so
                                // HasActiveWork and PauseAndWait see the claim.
                                item = state.items[state.nextIndex];
                                state.nextIndex++;
                                current = item;
                            }

                            if (item == null)
                                break;

                            // Indexes 0 and 1 bypass the policy and quality checks. An item at
                            // index 1 with quality 10 is processed, while one at index 2 with
                            // quality 10 is skipped.
                            if (item.IsLoaded()
                                || item.GetSize() >= state.sizeLimit
                                || 1 < item.GetIndex() && state.policy.Evaluate(item.Key) == SourcePolicy.Decision.Excluded
                                || 1 < item.GetIndex() && item.GetQuality() < 25d
                                || item.IsHidden())
                            {
                                current = null;
                                continue;
                            }

                            current = item;
                            // Process still runs when there is no path, but then no entry is
                            // queued.
                            string path = state.primaryStore == null ? null : state.primaryStore.GetEntryPath(item.GetIndex());
                            item.Process(state.format, path, ref buffer1, ref buffer2);

                            // The entry is only queued here; the flush thread inserts it later.
                            if (path != null)
                            {
                                string entry = CachePaths.Combine(item, path);
                                lock (state)
                                {
                                    if (state.pendingWrites == null)
                                        state.pendingWrites = new List<Tuple<string, int>>();
                                    state.pendingWrites.Add(new Tuple<string, int>(entry, item.GetIndex()));
                                }
                            }

                            if (item.NeedsSecondPass() && !item.IsDeferred)
                            {
                                deferred = item;
                                state.queue.Enqueue(deferred);
                            }
                            current = null;
                        }
                        Thread.Sleep(state.workerDelay);
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // After a pause or an exception the worker resumes on the next outer pass
                    // unless stopRequested is set.
                    pauseRequested = false;
                    current = null;
                }
                Thread.Sleep(state.workerDelay);
            }
        }

        /// <summary>
        /// Returns at once for an idle worker, since it waits only while current is set.
        /// </summary>
        public void PauseAndWait()
        {
            pauseRequested = true;
            while (pauseRequested && current != null)
            {
                Thread.Sleep(state.workerDelay);
            }
            pauseRequested = false;
        }

        /// <summary>
        /// Resetting the queue here replaces the queue shared by all workers, not only this one's.
        /// </summary>
        public void Dispose()
        {
            stopRequested = true;
            pauseRequested = true;
            deferred = null;
            state.ResetQueue();
            thread.Join();
            pauseRequested = false;
            buffer1 = null;
            buffer2 = null;
        }
    }
}
