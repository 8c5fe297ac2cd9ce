/*
 * Loads point cloud handles on a pool of worker threads and records their serialized state in up
 * to two sets of per-index files. BeginRun installs a request list, and workers claim its entries
 * one at a time under the CacheState lock, skipping handles that need no load. Workers never write
 * to the stores themselves: they add entries to shared write lists that one writer thread drains
 * into the stores every sleepDelay milliseconds. A loaded handle with a pending request goes on
 * the ready queue. The caller answers it with PeekRequest and CompleteRequest, and the worker then
 * runs the supplied loader and queues the result for the secondary store.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

/// <summary>
/// Loads point cloud tiles on background worker threads and persists them to disk stores.
/// </summary>
internal sealed class TileCache : IDisposable
{
    private readonly CacheWriter writer;
    private readonly DiskStore primaryStore;
    private readonly DiskStore secondaryStore;
    private readonly CacheState state;
    private readonly List<CacheWorker> workers = new List<CacheWorker>();

    public TileCache(int workerCount, int storeCount, string directory, Func<string, PersistentStore> storeFactory, bool useSecondaryStore = false)
    {
        // Without a factory neither store exists, and the secondary one also needs
        // useSecondaryStore; 500 and 400 are passed as each store's flushInterval, which IsDue
        // uses.
        primaryStore = storeFactory != null ? new DiskStore(storeCount, directory, storeFactory, 500, StringResolver.ResolveString(1081584975)) : null;
        secondaryStore = useSecondaryStore && storeFactory != null ? new DiskStore(storeCount, directory, storeFactory, 400, StringResolver.ResolveString(1081585393)) : null;
        state = new CacheState(new List<PointCloudHandle>(), primaryStore, secondaryStore);
        // Worker and writer threads start inside their constructors, so they poll at once and find
        // nothing to do until BeginRun.
        for (int i = 0; i < workerCount; i++)
        {
            workers.Add(new CacheWorker(state, i));
        }
        writer = new CacheWriter(state);
    }

    public string GetPath(int index)
    {
        // Returns null when there is no secondary store, and also for an index past the store
        // count or one with no file slot.
        DiskStore store = secondaryStore;
        if (store == null)
        {
            return null;
        }
        return store.GetFilePath(index);
    }

    public PointCloudHandle PeekRequest()
    {
        PointCloudHandle handle;
        if (state.readyQueue.TryPeek(out handle))
        {
            return handle;
        }
        return null;
    }

    /// <summary>
    /// The loader is registered before the handle is dequeued because the waiting worker acts as
    /// soon as the handle leaves the queue; with an empty queue the loader is dropped, and TryAdd
    /// keeps any earlier loader for that handle.
    /// </summary>
    public void CompleteRequest(Func<string> loader)
    {
        PointCloudHandle handle;
        if (state.readyQueue.TryPeek(out handle))
        {
            handle.Handled = true;
            state.loaders.TryAdd(handle, loader);
            PointCloudHandle dequeued;
            state.readyQueue.TryDequeue(out dequeued);
        }
    }

    /// <summary>
    /// Does not wait for workers. A worker holding a pending handle finds it missing from the new
    /// queue and has no loader for it, so it drops the handle without loading anything.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < workers.Count; i++)
        {
            workers[i].pauseRequested = true;
        }
        state.readyQueue = new ConcurrentQueue<PointCloudHandle>();
        state.loaders.Clear();
    }

    /// <summary>
    /// Workers are stopped before the writer, and then both stores flush with force, so the
    /// pending-append threshold in DiskStore.Flush is ignored.
    /// </summary>
    public void Dispose()
    {
        for (int i = 0; i < workers.Count; i++)
        {
            workers[i].Dispose();
        }
        writer.Dispose();
        if (primaryStore != null)
        {
            primaryStore.Flush(true);
        }
        if (secondaryStore != null)
        {
            secondaryStore.Flush(true);
        }
    }

    public void PersistEntry(PointCloudHandle handle)
    {
        // Writes synchronously on the calling thread through WriteEntry, bypassing the write
        // lists; the lock keeps this from interleaving with the writer's drain.
        lock (state)
        {
            if (primaryStore != null)
            {
                string path = primaryStore.GetFilePath(handle.GetIndex());
                if (path != null)
                {
                    string data = HandleSerializer.Serialize(handle, path);
                    primaryStore.WriteEntry(handle.GetIndex(), data);
                }
            }
            if (secondaryStore != null)
            {
                string path = secondaryStore.GetFilePath(handle.GetIndex());
                if (path != null)
                {
                    string data = HandleSerializer.Serialize(handle, path);
                    secondaryStore.WriteEntry(handle.GetIndex(), data);
                }
            }
        }
    }

    public void ClearStores()
    {
        lock (state)
        {
            // A non-forced flush returns early unless more than 100 appends are pending; a path
            // for slot 0 serves as the test that the store has a usable first slot.
            if (primaryStore != null && primaryStore.GetFilePath(0) != null && primaryStore.GetFilePath(0) != string.Empty)
            {
                primaryStore.Flush(false);
            }
            if (secondaryStore != null && secondaryStore.GetFilePath(0) != null && secondaryStore.GetFilePath(0) != string.Empty)
            {
                secondaryStore.Flush(false);
            }
        }
    }

    public void BeginRun(IPointCloudSource source, List<PointCloudHandle> handles, ulong maxSize, VisibilityFilter filter, List<Halfplane> halfplanes)
    {
        // Workers are paused first so that none is still loading from the previous source when the
        // new one is installed, and nextIndex 0 makes the whole new list claimable.
        ResetWorkers();
        lock (state)
        {
            state.filter = filter;
            state.context = source;
            state.maxSize = maxSize;
            state.requests = handles;
            state.nextIndex = 0;
            state.requestCount = handles.Count;
        }
    }

    public void ResetWorkers()
    {
        lock (state)
        {
            state.requests = null;
            state.nextIndex = 0;
            state.requestCount = 0;
        }
        int count = workers.Count;
        // All pause flags are raised before any worker is waited on, so the workers wind down
        // together rather than one at a time.
        for (int i = 0; i < count; i++)
        {
            workers[i].pauseRequested = true;
        }
        for (int i = 0; i < count; i++)
        {
            workers[i].Pause();
        }
        for (int i = 0; i < count; i++)
        {
            workers[i].pauseRequested = false;
        }
    }

    public bool HasPendingWork()
    {
        // Counts only handles being examined or loaded right now; unclaimed requests and handles
        // waiting on a loader are not included.
        return workers.Any(worker => worker.current != null);
    }

    private sealed class CacheWriter : IDisposable
    {
        public bool flushRequested;
        public bool disposed;
        public Thread thread;
        public readonly CacheState cacheState;

        public CacheWriter(CacheState cacheState)
        {
            this.cacheState = cacheState;
            thread = new Thread(new ThreadStart(Run));
            thread.Name = StringResolver.ResolveString(1081585364);
            thread.Start();
            thread.IsBackground = true;
            flushRequested = false;
            disposed = false;
        }

        private void Run()
        {
            while (!disposed)
            {
                try
                {
                    // Drains both write lists every sleepDelay milliseconds. Setting
                    // flushRequested leaves this inner loop after one more drain, and the finally
                    // block clears it again.
                    while (!flushRequested)
                    {
                        Thread.Sleep(cacheState.sleepDelay);
                        lock (cacheState)
                        {
                            if (cacheState.primaryWrites != null && cacheState.primaryWrites.Count > 0)
                            {
                                foreach (Tuple<string, int> entry in cacheState.primaryWrites)
                                {
                                    cacheState.primaryStore.AppendEntry(entry.Item2, entry.Item1);
                                }
                                cacheState.primaryWrites.Clear();
                            }
                            // Secondary writes are only applied when a secondary store exists;
                            // workers queue none otherwise.
                            if (cacheState.secondaryWrites != null && cacheState.secondaryWrites.Count > 0 && cacheState.secondaryStore != null)
                            {
                                foreach (Tuple<string, int> entry in cacheState.secondaryWrites)
                                {
                                    cacheState.secondaryStore.AppendEntry(entry.Item2, entry.Item1);
                                }
                                cacheState.secondaryWrites.Clear();
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    flushRequested = false;
                }
                // After a flush request or an exception the writer sleeps once and restarts its
                // drain loop unless disposed.
                Thread.Sleep(cacheState.sleepDelay);
            }
        }

        public void Dispose()
        {
            // disposed is set before flushRequested so that, once the inner loop exits, the outer
            // loop ends instead of restarting; Join then blocks until the thread returns.
            disposed = true;
            flushRequested = true;
            thread.Join();
            flushRequested = false;
        }
    }

    /// <summary>
    /// Each worker owns an 8192-byte read and write buffer pair that is passed by reference to
    /// Load, so a load can replace them; a worker holds at most one pending handle at a time.
    /// </summary>
    private sealed class CacheWorker : IDisposable
    {
        public readonly int index;
        /// <summary>
        /// The handle this worker is examining or loading; Pause and HasPendingWork read it from
        /// other threads.
        /// </summary>
        public PointCloudHandle current;
        public byte[] readBuffer;
        public byte[] writeBuffer;
        private readonly CacheState state;
        /// <summary>
        /// A loaded handle that is waiting for the caller's answer; while it is set, the worker
        /// claims no new requests.
        /// </summary>
        private PointCloudHandle pendingHandle;
        public bool pauseRequested;
        public bool disposed;
        public Thread thread;

        public CacheWorker(CacheState state, int index)
        {
            this.state = state;
            this.index = index;
            thread = new Thread(new ThreadStart(Run));
            thread.Name = StringResolver.ResolveString(1081585357);
            thread.Start();
            thread.IsBackground = true;
            readBuffer = new byte[8192];
            writeBuffer = new byte[8192];
            current = null;
            pauseRequested = false;
            disposed = false;
        }

        private void Run()
        {
            while (!disposed)
            {
                try
                {
                    while (!pauseRequested)
                    {
                        PointCloudHandle handle = pendingHandle;
                        if (handle != null)
                        {
                            // While the handle is still queued the caller has not answered, so the
                            // worker only sleeps and checks again. Once it is gone, any loader
                            // found for it runs unless a pause is pending, and a non-null result
                            // is queued for the secondary store.
                            if (!state.readyQueue.Contains(handle))
                            {
                                Func<string> loader;
                                if (state.loaders.TryRemove(handle, out loader) && !pauseRequested && loader != null)
                                {
                                    string data = loader();
                                    if (data != null && state.secondaryStore != null)
                                    {
                                        lock (state)
                                        {
                                            if (state.secondaryWrites == null)
                                            {
                                                state.secondaryWrites = new List<Tuple<string, int>>();
                                            }
                                            state.secondaryWrites.Add(new Tuple<string, int>(data, handle.GetIndex()));
                                        }
                                    }
                                }
                                // Cleared even when no loader was found, as after Reset, so the
                                // worker goes back to claiming requests.
                                pendingHandle = null;
                            }
                        }
                        else
                        {
                            PointCloudHandle next = null;
                            lock (state)
                            {
                                // Breaking out lets the finally block clear current and the pause
                                // flag, after which the worker sleeps pollDelay and polls again.
                                if (state.requests == null)
                                {
                                    break;
                                }
                                if (state.requestCount - state.nextIndex == 0)
                                {
                                    break;
                                }
                                // Claiming and advancing under the lock hands each request to only
                                // one worker.
                                next = state.requests[state.nextIndex];
                                state.nextIndex++;
                                current = next;
                            }
                            if (next == null)
                            {
                                break;
                            }
                            // Handles with index 0 or 1 skip the visibility and screen-size tests,
                            // so the filter is read only for higher indices; a handle with index 3
                            // and screen size 10, for example, is skipped without loading.
                            if (next.IsLoaded()
                                || next.GetPointCount() >= state.maxSize
                                || (1 < next.GetIndex() && state.filter.Classify(next.Bounds) == VisibilityFilter.Result.Outside)
                                || (1 < next.GetIndex() && next.GetScreenSize() < 25d)
                                || next.IsDisposed())
                            {
                                current = null;
                                continue;
                            }
                            current = next;
                            // With no primary store, or no file slot for the index, Load receives
                            // a null path and no write is queued.
                            string path = state.primaryStore == null ? null : state.primaryStore.GetFilePath(next.GetIndex());
                            next.Load(state.context, path, ref readBuffer, ref writeBuffer);
                            if (path != null)
                            {
                                string data = HandleSerializer.Serialize(next, path);
                                lock (state)
                                {
                                    if (state.primaryWrites == null)
                                    {
                                        state.primaryWrites = new List<Tuple<string, int>>();
                                    }
                                    state.primaryWrites.Add(new Tuple<string, int>(data, next.GetIndex()));
                                }
                            }
                            // Handled stops a handle the caller has already answered from being
                            // queued again.
                            if (next.HasPendingRequest() && !next.Handled)
                            {
                                pendingHandle = next;
                                state.readyQueue.Enqueue(pendingHandle);
                            }
                            current = null;
                        }
                        Thread.Sleep(state.pollDelay);
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Also reached after an exception, so a failed load does not leave current set
                    // and keep Pause waiting.
                    pauseRequested = false;
                    current = null;
                }
                Thread.Sleep(state.pollDelay);
            }
        }

        public void Pause()
        {
            pauseRequested = true;
            // Returns once current is null or the worker's finally block clears the flag, and
            // returns at once for an idle worker.
            while (pauseRequested && current != null)
            {
                Thread.Sleep(state.pollDelay);
            }
            pauseRequested = false;
        }

        public void Dispose()
        {
            disposed = true;
            pauseRequested = true;
            pendingHandle = null;
            // ResetQueues replaces the shared ready queue and clears every loader, which affects
            // all workers and not only this one.
            state.ResetQueues();
            thread.Join();
            pauseRequested = false;
            readBuffer = null;
            writeBuffer = null;
        }
    }

    private sealed class CacheState
    {
        public List<PointCloudHandle> requests;
        public List<Tuple<string, int>> primaryWrites;
        public List<Tuple<string, int>> secondaryWrites;
        /// <summary>
        /// Read and advanced only under the lock on this object; requestCount is fixed at BeginRun
        /// and nextIndex counts the entries already claimed.
        /// </summary>
        public int nextIndex;
        public int requestCount;
        public readonly DiskStore primaryStore;
        public readonly DiskStore secondaryStore;
        public double maxSize;
        public VisibilityFilter filter;
        public IPointCloudSource context;
        public ConcurrentQueue<PointCloudHandle> readyQueue = new ConcurrentQueue<PointCloudHandle>();
        public ConcurrentDictionary<PointCloudHandle, Func<string>> loaders = new ConcurrentDictionary<PointCloudHandle, Func<string>>();
        /// <summary>
        /// Milliseconds that each worker sleeps per step and that the writer sleeps between drains.
        /// </summary>
        public int pollDelay = 5;
        public int sleepDelay = 5;

        public CacheState(List<PointCloudHandle> requests, DiskStore primaryStore, DiskStore secondaryStore = null)
        {
            this.requests = requests;
            this.primaryStore = primaryStore;
            this.secondaryStore = secondaryStore;
        }

        public void ResetQueues()
        {
            readyQueue = new ConcurrentQueue<PointCloudHandle>();
            loaders.Clear();
        }
    }

    /// <summary>
    /// Maps each index to one PersistentStore whose file is the directory joined with prefix plus
    /// the index, and counts appends to decide when a non-forced flush goes ahead.
    /// </summary>
    public sealed class DiskStore
    {
        private readonly PersistentStore[] stores;
        private int pendingCount;
        private readonly string directory;
        private readonly int flushInterval;
        private readonly string prefix;

        public DiskStore(int count, string directory, Func<string, PersistentStore> factory, int flushInterval, string prefix)
        {
            this.directory = directory;
            this.prefix = prefix;
            // GetFilePath runs here while stores is still null, which its null checks allow; a
            // factory that returns null leaves that slot empty, and GetFilePath later returns null
            // for it.
            stores = Enumerable.Range(0, count).Select(i => factory(GetFilePath(i))).ToArray();
            this.flushInterval = flushInterval;
        }

        public void WriteEntry(int index, string data)
        {
            // An index at or past the store count is ignored.
            if (index < stores.Length)
            {
                stores[index].Write(data);
            }
        }

        public void AppendEntry(int index, string data)
        {
            if (index < stores.Length)
            {
                // Counted so that Flush(false) waits until more than 100 appends have piled up.
                Interlocked.Increment(ref pendingCount);
                stores[index].Append(new List<string> { data }, null);
            }
        }

        public void Flush(bool force)
        {
            if (pendingCount <= 100 && !force)
            {
                return;
            }
            // The counter resets before the stores flush, and each store is given a predicate
            // built on IsDue.
            Interlocked.Exchange(ref pendingCount, 0);
            for (int index = 0; index < stores.Length; index++)
            {
                if (stores[index] == null)
                {
                    continue;
                }
                stores[index].Flush((age, size) => IsDue(index, age, size));
            }
        }

        private bool IsDue(int index, long age, long size)
        {
            // Due once age passes flushInterval plus index times flushInterval over 2.5, or passes
            // 0.9 times size over flushInterval times (index + 1); with flushInterval 500 and
            // index 2 the limits are 900 and 0.9 × size / 1500, so size 3000 makes any age above
            // 1.8 due.
            if (flushInterval + index * flushInterval / 2.5 < age)
            {
                return true;
            }
            return 0.9 * size / (flushInterval + index * flushInterval) < age;
        }

        public string GetFilePath(int index)
        {
            if (stores != null && index >= stores.Length)
            {
                return null;
            }
            if (stores != null && stores[index] == null)
            {
                return null;
            }
            return Path.Combine(directory, prefix + index.ToString());
        }
    }
}
