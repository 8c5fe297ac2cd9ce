/*
 * Requests loads for point cloud nodes on a pool of background threads and records the resulting
 * files in up to two disk caches that are evicted against a budget. Start installs a node list in
 * the shared LoaderState. Each ImageWorker claims the next index under the state lock, skips nodes
 * that need no load, loads the rest, and queues the cache file for the single WriteBackWorker,
 * which saves queued entries into the caches. Nodes with a follow-up wait in a concurrent queue
 * until the owner passes a job to FinishCurrent, and the node's worker then runs that job. Dispose
 * stops all threads before forcing a final flush.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

internal sealed class TileLoader : IDisposable
{
    private readonly WriteBackWorker _writeBackWorker;
    private readonly TileCache _primaryCache;
    private readonly TileCache _secondaryCache;
    private readonly LoaderState _state;
    /// <summary>
    /// One thread per worker, all sharing _state; the count is fixed at construction.
    /// </summary>
    private readonly List<ImageWorker> _workers = new List<ImageWorker>();

    /// <summary>
    /// A null storeFactory disables both caches, and the secondary cache also needs
    /// useSecondaryCache. Each cache gets cacheCount stores, indexed by node layer, and a budget
    /// that Flush uses: 500 for the primary and 400 for the secondary. Worker threads start inside
    /// their constructors, so they begin polling the empty pending list at once.
    /// </summary>
    public TileLoader(int workerCount, int cacheCount, string directory, Func<string, CacheStore> storeFactory, bool useSecondaryCache = false)
    {
        _primaryCache = storeFactory != null
            ? new TileCache(cacheCount, directory, storeFactory, 500, StringResolver.ResolveString(194124249))
            : null;
        _secondaryCache = useSecondaryCache && storeFactory != null
            ? new TileCache(cacheCount, directory, storeFactory, 400, StringResolver.ResolveString(194124391))
            : null;
        _state = new LoaderState(new List<PointCloudNode>(), _primaryCache, _secondaryCache);
        for (int i = 0; i < workerCount; i++)
        {
            _workers.Add(new ImageWorker(_state, i));
        }
        _writeBackWorker = new WriteBackWorker(_state);
    }

    /// <summary>
    /// Returns null without a secondary cache, or when index is past its stores or names a null
    /// store.
    /// </summary>
    public string GetCacheFile(int index)
    {
        return _secondaryCache != null ? _secondaryCache.GetFilePath(index) : null;
    }

    /// <summary>
    /// Returns the oldest node still waiting for a follow-up job without removing it, or null when
    /// none waits.
    /// </summary>
    public PointCloudNode PeekNextJob()
    {
        PointCloudNode node;
        if (_state.queue.TryPeek(out node))
        {
            return node;
        }
        return null;
    }

    /// <summary>
    /// Completes the handshake with the worker that queued the head node. Flagged keeps the node
    /// from being queued again on later loads, the job is stored for that worker to find, and the
    /// dequeue is what that worker watches for. The job goes in before the dequeue because the
    /// worker checks the queue first; in the other order it could see the node gone, find no job,
    /// and drop it. TryAdd keeps an earlier job if the node already has one.
    /// </summary>
    public void FinishCurrent(Func<string> job)
    {
        PointCloudNode node;
        if (_state.queue.TryPeek(out node))
        {
            node.Flagged = true;
            _state.jobs.TryAdd(node, job);
            _state.queue.TryDequeue(out _);
        }
    }

    /// <summary>
    /// Setting busy makes each worker end its current pass, and the worker's finally clears busy
    /// again, so this does not stop them for good. Replacing the queue and clearing jobs abandons
    /// every waiting follow-up: a worker still holding a pending node no longer finds it in the
    /// queue, fails to remove a job, and drops it.
    /// </summary>
    public void ResetQueue()
    {
        for (int i = 0; i < _workers.Count; i++)
        {
            _workers[i].busy = true;
        }
        _state.queue = new ConcurrentQueue<PointCloudNode>();
        _state.jobs.Clear();
    }

    /// <summary>
    /// Workers stop before the write-back thread, so nothing new is queued after it exits. The
    /// forced flushes come last, after all Save calls have ended.
    /// </summary>
    public void Dispose()
    {
        for (int i = 0; i < _workers.Count; i++)
        {
            _workers[i].Dispose();
        }
        _writeBackWorker.Dispose();
        if (_primaryCache != null)
        {
            _primaryCache.Flush(true);
        }
        if (_secondaryCache != null)
        {
            _secondaryCache.Flush(true);
        }
    }

    /// <summary>
    /// For each cache that has a store for the node's layer, tells that store to forget access to
    /// the node's file. A layer at or past the store count yields a null path and is skipped.
    /// Holding the state lock keeps this from interleaving with the write-back thread's saves.
    /// </summary>
    public void StoreCurrent(PointCloudNode node)
    {
        lock (_state)
        {
            if (_primaryCache != null)
            {
                string path = _primaryCache.GetFilePath(node.GetLayer());
                if (path != null)
                {
                    string file = TextureCodec.GetFilePath(node, path);
                    _primaryCache.Store(node.GetLayer(), file);
                }
            }
            if (_secondaryCache != null)
            {
                string path = _secondaryCache.GetFilePath(node.GetLayer());
                if (path != null)
                {
                    string file = TextureCodec.GetFilePath(node, path);
                    _secondaryCache.Store(node.GetLayer(), file);
                }
            }
        }
    }

    /// <summary>
    /// Requests an unforced flush of each cache whose first store exists. Eviction then runs only
    /// once more than 100 saves have built up since the last flush.
    /// </summary>
    public void ClearCaches()
    {
        lock (_state)
        {
            if (_primaryCache != null)
            {
                if (_primaryCache.GetFilePath(0) != null && _primaryCache.GetFilePath(0) != string.Empty)
                {
                    _primaryCache.Flush(false);
                }
            }
            if (_secondaryCache != null && _secondaryCache.GetFilePath(0) != null && _secondaryCache.GetFilePath(0) != string.Empty)
            {
                _secondaryCache.Flush(false);
            }
        }
    }

    /// <summary>
    /// CancelAll runs first, outside the lock, so no worker is still on an item from the old list
    /// when the new one is installed. A null nodes throws at nodes.Count after pending has already
    /// been set. count is fixed here, so nodes appended later are not claimed, and maxCost is
    /// widened to double for comparison with each node's revision.
    /// </summary>
    public void Start(IPointCloudProcessor processor, List<PointCloudNode> nodes, ulong maxCost, Frustum frustum, List<Plane> planes)
    {
        CancelAll();
        lock (_state)
        {
            _state.priority = frustum;
            _state.mode = processor;
            _state.maxCost = maxCost;
            _state.pending = nodes;
            _state.nextIndex = 0;
            _state.count = nodes.Count;
        }
    }

    /// <summary>
    /// Clearing pending first matters, because a worker that resumes after the wait then finds
    /// nothing to claim. Every worker is signalled before any is waited on, so they wind down
    /// together, and the last loop leaves busy false so the next pass can start.
    /// </summary>
    public void CancelAll()
    {
        lock (_state)
        {
            _state.pending = null;
            _state.nextIndex = 0;
            _state.count = 0;
        }
        int workerCount = _workers.Count;
        for (int i = 0; i < workerCount; i++)
        {
            _workers[i].busy = true;
        }
        for (int i = 0; i < workerCount; i++)
        {
            _workers[i].WaitUntilIdle();
        }
        for (int i = 0; i < workerCount; i++)
        {
            _workers[i].busy = false;
        }
    }

    /// <summary>
    /// True while any worker holds a node between claiming it and finishing its load; nodes waiting
    /// in the follow-up queue do not count.
    /// </summary>
    public bool HasPendingWork()
    {
        return _workers.Any(worker => worker.current != null);
    }

    /// <summary>
    /// Holds one CacheStore per index, each named by prefix plus index under the directory. Save
    /// counts writes, and Flush evicts once enough have built up.
    /// </summary>
    public sealed class TileCache
    {
        private readonly CacheStore[] _stores;
        private int _writeCount;
        private readonly string _directory;
        private readonly int _budget;
        private readonly string _prefix;

        public TileCache(int count, string directory, Func<string, CacheStore> factory, int budget, string prefix)
        {
            _directory = directory;
            _prefix = prefix;
            // _directory and _prefix must already be set, because GetFilePath reads them. While
            // this runs _stores is still null, so GetFilePath skips both checks; for example,
            // store 3 gets Path.Combine(directory, prefix + "3").
            _stores = Enumerable.Range(0, count).Select(index => factory(GetFilePath(index))).ToArray();
            _budget = budget;
        }

        /// <summary>
        /// Out-of-range indexes are ignored; for a valid index this calls ForgetAccess on the file,
        /// not AddEntries.
        /// </summary>
        public void Store(int index, string file)
        {
            if (index < _stores.Length)
            {
                _stores[index].ForgetAccess(file);
            }
        }

        /// <summary>
        /// Interlocked keeps the count consistent with the Interlocked.Exchange reset in Flush;
        /// each call adds a one-file list with a null second argument.
        /// </summary>
        public void Save(int index, string file)
        {
            if (index < _stores.Length)
            {
                Interlocked.Increment(ref _writeCount);
                _stores[index].AddEntries(new List<string> { file }, null);
            }
        }

        /// <summary>
        /// Unforced flushes wait for more than 100 saves: at 100 nothing happens, and at 101 the
        /// counter resets and every store is checked. The predicate passed to EvictIfDirty is true
        /// when used exceeds budget + index * budget / 2.5, or when it exceeds 0.9 * available /
        /// (budget + index * budget). For budget 500 at index 2 that is 500 + 1000 / 2.5 = 900, or
        /// 0.9 * available / 1500.
        /// </summary>
        public void Flush(bool force)
        {
            if (_writeCount <= 100 && !force)
            {
                return;
            }
            Interlocked.Exchange(ref _writeCount, 0);
            for (int index = 0; index < _stores.Length; index++)
            {
                _stores[index].EvictIfDirty((used, available) =>
                    _budget + index * _budget / 2.5 < used
                    || 0.9 * available / (_budget + index * _budget) < used);
            }
        }

        /// <summary>
        /// Returns null for an index at or past the store count or for a null store. A negative
        /// index throws IndexOutOfRangeException once _stores exists. Otherwise the path is rebuilt
        /// on each call.
        /// </summary>
        public string GetFilePath(int index)
        {
            if (_stores != null && index >= _stores.Length)
            {
                return null;
            }
            if (_stores != null && _stores[index] == null)
            {
                return null;
            }
            return Path.Combine(_directory, _prefix + index.ToString());
        }
    }

    /// <summary>
    /// State shared by the loader, every image worker and the write-back worker. pending,
    /// nextIndex, count and the two pending lists are guarded by locking this object, while queue
    /// and jobs are concurrent collections used without the lock.
    /// </summary>
    private sealed class LoaderState
    {
        public List<PointCloudNode> pending;
        /// <summary>
        /// Created on first use; holds (file path, layer) pairs that the write-back thread saves
        /// into the primary cache.
        /// </summary>
        public List<Tuple<string, int>> pendingWrites;
        /// <summary>
        /// Holds (job result, layer) pairs from follow-up jobs, saved into the secondary cache.
        /// </summary>
        public List<Tuple<string, int>> pendingDeletes;
        /// <summary>
        /// Next unclaimed position in pending; workers advance it under the lock, so each node is
        /// claimed by one worker per Start.
        /// </summary>
        public int nextIndex;
        public int count;
        public readonly TileCache primary;
        public readonly TileCache secondary;
        public double maxCost;
        public Frustum priority;
        public IPointCloudProcessor mode;
        /// <summary>
        /// Nodes whose follow-up job is still awaited; this collection is replaced rather than
        /// emptied on reset.
        /// </summary>
        public ConcurrentQueue<PointCloudNode> queue = new ConcurrentQueue<PointCloudNode>();
        /// <summary>
        /// Follow-up jobs keyed by node: FinishCurrent adds them, and the worker that queued the
        /// node removes them.
        /// </summary>
        public ConcurrentDictionary<PointCloudNode, Func<string>> jobs = new ConcurrentDictionary<PointCloudNode, Func<string>>();
        /// <summary>
        /// Pause in milliseconds for image workers between items and between passes; idleMs is the
        /// write-back polling interval.
        /// </summary>
        public int sleepMs = 5;
        public int idleMs = 5;

        public LoaderState(List<PointCloudNode> pending, TileCache primary, TileCache secondary = null)
        {
            this.pending = pending;
            this.primary = primary;
            this.secondary = secondary;
        }

        /// <summary>
        /// Swaps in a new queue instead of emptying the old one; workers call Contains on the
        /// current field, so any pending node counts as gone at once.
        /// </summary>
        public void ClearQueue()
        {
            queue = new ConcurrentQueue<PointCloudNode>();
            jobs.Clear();
        }
    }

    private sealed class ImageWorker : IDisposable
    {
        public readonly int workerIndex;
        /// <summary>
        /// Node claimed and not yet finished, read by other threads in HasPendingWork and
        /// WaitUntilIdle.
        /// </summary>
        public PointCloudNode current;
        /// <summary>
        /// Scratch buffers passed by ref, so RequestLoad can replace them and the worker keeps the
        /// replacement.
        /// </summary>
        public byte[] bufferA;
        public byte[] bufferB;
        private readonly LoaderState _state;
        /// <summary>
        /// Node this worker queued for a follow-up; while it is set, the worker claims nothing new.
        /// </summary>
        private PointCloudNode _pendingNode;
        /// <summary>
        /// Set by other threads to end the current pass; Run's finally clears it again.
        /// </summary>
        public bool busy;
        public bool stopRequested;
        public Thread thread;

        public ImageWorker(LoaderState state, int index)
        {
            _state = state;
            workerIndex = index;
            thread = new Thread(Run);
            thread.Name = StringResolver.ResolveString(194124379);
            thread.Start();
            thread.IsBackground = true;
            bufferA = new byte[8192];
            bufferB = new byte[8192];
            current = null;
            busy = false;
            stopRequested = false;
        }

        /// <summary>
        /// Each pass alternates between waiting on its own follow-up node and claiming the next
        /// pending node, sleeping sleepMs after each handled item. A pass ends when busy is set,
        /// when nothing is left to claim, or on any exception, which is swallowed. The finally then
        /// clears busy and current, and the outer loop starts a new pass after another sleep, until
        /// stopRequested is set.
        /// </summary>
        private void Run()
        {
            while (!stopRequested)
            {
                try
                {
                    while (!busy)
                    {
                        PointCloudNode waiting = _pendingNode;
                        if (waiting != null)
                        {
                            // The node leaves the queue only through FinishCurrent or a queue
                            // reset; until then the worker just sleeps here.
                            if (!_state.queue.Contains(waiting))
                            {
                                Func<string> job;
                                // busy is checked again so that a cancel arriving now drops the
                                // job, which is already removed and will not run later. When no
                                // job is found, as after a reset cleared jobs, the node is simply
                                // given up.
                                if (_state.jobs.TryRemove(waiting, out job) && !busy && job != null)
                                {
                                    string result = job();
                                    // Results are kept only when a secondary cache exists; the
                                    // write-back thread saves them there.
                                    if (result != null && _state.secondary != null)
                                    {
                                        lock (_state)
                                        {
                                            if (_state.pendingDeletes == null)
                                            {
                                                _state.pendingDeletes = new List<Tuple<string, int>>();
                                            }
                                            _state.pendingDeletes.Add(new Tuple<string, int>(result, waiting.GetLayer()));
                                        }
                                    }
                                }
                                _pendingNode = null;
                            }
                        }
                        else
                        {
                            PointCloudNode node = null;
                            lock (_state)
                            {
                                // A null pending list, as left by CancelAll, or a fully claimed
                                // one ends the pass.
                                if (_state.pending == null)
                                {
                                    break;
                                }
                                if (_state.count - _state.nextIndex == 0)
                                {
                                    break;
                                }
                                // current is set while still under the lock, so a claimed node is
                                // visible to WaitUntilIdle before any work on it starts.
                                node = _state.pending[_state.nextIndex];
                                _state.nextIndex++;
                                current = node;
                            }
                            if (node == null)
                            {
                                break;
                            }
                            // Skips nodes that are already loaded, have a revision at or above
                            // maxCost, or are selected. From layer 2 up it also skips nodes
                            // outside the frustum or with weight under 25, so a layer 3 node of
                            // weight 20 is skipped while a layer 1 node of weight 20 is loaded.
                            // continue bypasses the per-item sleep, so skipped nodes add no delay.
                            if (node.IsLoaded()
                                || node.GetRevision() >= _state.maxCost
                                || 1 < node.GetLayer() && _state.priority.Classify(node.Bounds) == Frustum.Visibility2.Outside
                                || 1 < node.GetLayer() && node.GetWeight() < 25d
                                || node.IsSelected())
                            {
                                current = null;
                                continue;
                            }
                            current = node;
                            // Without a primary cache, or with a layer past its stores, path is
                            // null and no cache write is queued.
                            string path = _state.primary == null ? null : _state.primary.GetFilePath(node.GetLayer());
                            node.RequestLoad(_state.mode, path, ref bufferA, ref bufferB);
                            // The write is only queued here; the write-back thread saves it on its
                            // next poll.
                            if (path != null)
                            {
                                string file = TextureCodec.GetFilePath(node, path);
                                lock (_state)
                                {
                                    if (_state.pendingWrites == null)
                                    {
                                        _state.pendingWrites = new List<Tuple<string, int>>();
                                    }
                                    _state.pendingWrites.Add(new Tuple<string, int>(file, node.GetLayer()));
                                }
                            }
                            // A flagged node has already gone through FinishCurrent, so it is not
                            // queued for a follow-up again.
                            if (node.HasPostLoad() && !node.Flagged)
                            {
                                _pendingNode = node;
                                _state.queue.Enqueue(_pendingNode);
                            }
                            current = null;
                        }
                        Thread.Sleep(_state.sleepMs);
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    busy = false;
                    current = null;
                }
                Thread.Sleep(_state.sleepMs);
            }
        }

        /// <summary>
        /// Sets busy so Run ends its pass, then polls until the worker has no current node or its
        /// finally has cleared busy. A call already inside RequestLoad is not interrupted, so the
        /// wait lasts until it returns. busy is cleared on exit so the worker can resume.
        /// </summary>
        public void WaitUntilIdle()
        {
            busy = true;
            while (busy && current != null)
            {
                Thread.Sleep(_state.sleepMs);
            }
            busy = false;
        }

        /// <summary>
        /// stopRequested ends the outer loop and busy ends the inner one. ClearQueue acts on the
        /// shared state, so disposing any one worker discards every worker's waiting follow-ups.
        /// Join blocks until Run returns, which includes finishing any load in progress.
        /// </summary>
        public void Dispose()
        {
            stopRequested = true;
            busy = true;
            _pendingNode = null;
            _state.ClearQueue();
            thread.Join();
            busy = false;
            bufferA = null;
            bufferB = null;
        }
    }

    /// <summary>
    /// Single thread that, every idleMs and under the state lock, drains the pending lists into the
    /// caches.
    /// </summary>
    private sealed class WriteBackWorker : IDisposable
    {
        public bool idle;
        public bool stopRequested;
        public Thread thread;
        public readonly LoaderState state;

        public WriteBackWorker(LoaderState state)
        {
            this.state = state;
            thread = new Thread(Run);
            thread.Name = StringResolver.ResolveString(194124354);
            thread.Start();
            thread.IsBackground = true;
            idle = false;
            stopRequested = false;
        }

        private void Run()
        {
            while (!stopRequested)
            {
                try
                {
                    while (!idle)
                    {
                        Thread.Sleep(state.idleMs);
                        lock (state)
                        {
                            // pendingWrites only gets entries when the primary cache gave a path,
                            // so primary is non-null here. Each Save raises that cache's write
                            // count toward the next Flush.
                            if (state.pendingWrites != null && state.pendingWrites.Count > 0)
                            {
                                foreach (Tuple<string, int> write in state.pendingWrites)
                                {
                                    state.primary.Save(write.Item2, write.Item1);
                                }
                                state.pendingWrites.Clear();
                            }
                            // Without a secondary cache no follow-up results are recorded, so
                            // there is nothing to hand on.
                            if (state.pendingDeletes != null && state.pendingDeletes.Count > 0 && state.secondary != null)
                            {
                                foreach (Tuple<string, int> delete in state.pendingDeletes)
                                {
                                    state.secondary.Save(delete.Item2, delete.Item1);
                                }
                                state.pendingDeletes.Clear();
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    idle = false;
                }
                Thread.Sleep(state.idleMs);
            }
        }

        /// <summary>
        /// Setting idle ends the inner loop; Run's finally resets it to false, and the outer loop
        /// then sees stopRequested and returns, which Join waits for.
        /// </summary>
        public void Dispose()
        {
            stopRequested = true;
            idle = true;
            thread.Join();
            idle = false;
        }
    }
}
