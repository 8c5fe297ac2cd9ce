/*
 * Loads point cloud layers into memory through an IPointCloudProcessor, ranks their nodes for each
 * view, and hands the ranked list to a TileLoader that loads them. Create (or CreateFromFile for
 * one path) builds a PointCloudLayers per item, moves every layer and its nodes to a shared
 * origin, and passes the combined bounds and a density value to the constructor. The constructor
 * hooks each node's Pending changes into ErrorMetric, a running estimate in megabytes; going over
 * Threshold starts a background Unload of the lowest-ranked loaded nodes. GetSortedPoints only
 * returns after QueueLoad has run, and QueueLoad and Dispose dispose the controller under a
 * per-key write guard.
 */
using Autodesk.Navisworks.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

/// <summary>
/// Copies a cloud into memory maunally and manages the geometry generation events 
/// </summary>
internal sealed class PointCloudSet : IDisposable
{
    public readonly PointCloudLayers[] Clouds;
    /// <summary>
    /// Every node, ordered by the latest LoadSorted or LoadSortedAsync call with the highest key
    /// first; Unload walks it from the end, so the lowest-ranked nodes are released first.
    /// </summary>
    public List<PointCloudNode> SortedPoints = new List<PointCloudNode>();
    /// <summary>
    /// Representative points of filtered points. 
    /// </summary>
    public List<PointCloudNode> VisiblePoints = new List<PointCloudNode>();
    /// <summary>
    /// Static, so every set whose layers give the same key shares one guard.
    /// </summary>
    static Dictionary<ulong, ReaderWriterGuard> guards = new Dictionary<ulong, ReaderWriterGuard>();
    public readonly IPointCloudProcessor Provider;
    /// <summary>
    /// Holds whatever MaxDensityFunction returned for the loaded layers.
    /// </summary>
    public readonly double Spacing;
    public readonly BoundingBox2 Bounds;
    /// <summary>
    /// Uses the same megabyte units as ErrorMetric; once exceeded, Unload is asked for value minus
    /// half the threshold, e.g. 150 with a threshold of 128 asks for 86, aiming for 64.
    /// </summary>
    public double Threshold = 128;
    public readonly ThreadSafeValue<double> ErrorMetric = new ThreadSafeValue<double>(0);
    /// <summary>
    /// Caps how many nodes go into VisiblePoints.
    /// </summary>
    int pointBudget = 8000;
    public bool IsReady;

    /// <summary>
    /// Callback for messages
    /// (overwrite, message, percent)
    /// </summary>
    public delegate void ProgressReporter(bool p0, string p1, string p2);


    public int GetPointBudget()
    {
        return pointBudget;
    }

    public void SetPointBudget(int value)
    {
        pointBudget = value;
    }


    /// <summary>
    /// Returns 1 when the first layer has no cloud space, otherwise a value folded from each
    /// layer's cloud space id; an empty array makes First() throw.
    /// </summary>
    static ulong ComputeKey(PointCloudLayers[] extends)
    {
        if (extends.First().GetCloudSpace() == null)
        {
            return 1;
        }
        int count = extends.Length;
        ulong hash = 0;
        for (int i = 0; i < count; i++)
        {
            hash *= (ulong)extends[i].GetCloudSpace().GetId() * 6151;
        }
        return hash;
    }


    TileLoader controller;

    public TileLoader GetController()
    {
        return controller;
    }

    void SetController(TileLoader tracker)
    {
        controller = tracker;
    }


    ulong guardKey;
    public PointCloudSet(PointCloudLayers[] raw, IPointCloudProcessor provider, double limit, BoundingBox2 outerStats, TileLoader tracker, Action<PointCloudNode> callback, int cacheType = 0)
    {
        Clouds = raw;
        Provider = provider;
        Spacing = limit;
        Bounds = outerStats;
        // The cache type doubles as the page size for the colour estimate; zero turns every colour
        // estimate into 0.
        pageSize = cacheType;
        guardKey = ComputeKey(raw);
        if (!guards.ContainsKey(guardKey))
        {
            guards[guardKey] = new ReaderWriterGuard();
        }
        // Enters and leaves the read side of the shared guard once, with no work inside.
        guards[guardKey].Read(() =>
        {
        });

        SetController(tracker);

        // On each Pending change, the metric gains the estimate of the old data and loses the
        // estimate of the new data, both using the node's post-load and flag state at that moment,
        // then the caller's callback gets the node.
        ForEachPoint(point =>
        {
            point.Pending.OnChanged += (before, after) =>
            {
                ErrorMetric.Update(value => value + EstimateMemory(before, point.HasPostLoad(), point.Flagged) - EstimateMemory(after, point.HasPostLoad(), point.Flagged));
                callback(point);
            };
        });

        // Fires on every metric change, so one update can start an unload without the caller
        // asking.
        ErrorMetric.OnChanged += (value, other) =>
        {
            if (value > Threshold)
            {
                Unload(value - Threshold / 2);
            }
        };
    }

    int pageSize;
    /// <summary>
    /// Subtracts the node's current colour estimate from the metric; the data is read under the
    /// node's own read lock inside the metric update.
    /// </summary>
    public void AdjustDistance(PointCloudNode ele)
    {

        ErrorMetric.Update(current =>
        {
            double dif = 0;

            ele.Pending.Read(guard =>
            {
                dif = EstimateColourMemory(guard);
            });

            return current - dif;
        });
    }
    /// <summary>
    /// Counts 8 bytes per retry, plus 4 more and the colour estimate when the node has post-load
    /// data and a page size is set, with the colour part skipped for flagged nodes. For example,
    /// 262144 retries with post-load, a page size and the flag set give 2 MB plus 1 MB, returned as
    /// 3. Null data gives 0.
    /// </summary>
    double EstimateMemory(DisposeGuard dat, bool isPosCol, bool fase)
    {
        double ret = 0;

        if (dat != null)
        {
            ret += dat.Retries * 8d;
            if (isPosCol)
            {
                
                if (pageSize != 0)
                {
                    // Colour calculation
                    ret += dat.Retries * 4d;
                    if (!fase)
                    {
                        ret += EstimateColourMemory(dat);
                    }
                }
            }
        }
        return ret / 1048576f;
    }
    /// <summary>
    /// Pages are counted by rounding up, e.g. 1000 retries at page size 256 gives (1000+255)/256 =
    /// 4 pages, so 4000 + 96 + 16 = 4112 bytes, about 0.0039 MB. A zero page size returns 0 before
    /// the division is reached.
    /// </summary>
    double EstimateColourMemory(DisposeGuard dat)
    {
        double ret = 0;

        if (dat != null)
        {
            if (pageSize != 0)
            {
                int pageCount = (dat.Retries + pageSize - 1) / pageSize;
                ret += dat.Retries * 4d;
                ret += pageCount * 6d * 4d;
                ret += pageCount * 4d;
            }
        }
        return ret / 1048576f;
    }
    public bool IsDisposed()
    {
        return disposedValue;
    }
    void SetDisposed(bool value)
    {
        disposedValue = value;
    }

    bool disposedValue = false;
    bool didRun = false;
    public bool IsLoadQueued()
    {
        return didRun;
    }
    void SetLoadQueued(bool value)
    {
        didRun = value;
    }

    /// <summary>
    /// Runs only once; the flag set afterwards also stops Dispose from disposing the controller a
    /// second time.
    /// </summary>
    public void QueueLoad()
    {
        if (IsLoadQueued())
        {
            return;
        }

        guards[guardKey].Write(() =>
        {
            GetController().Dispose();
        });
        SetLoadQueued(true);
    }

    /// <summary>
    /// Throws until QueueLoad has run, whether or not a sort has happened.
    /// </summary>
    public List<PointCloudNode> GetSortedPoints()
    {
        if (IsLoadQueued())
        {
            return SortedPoints;
        }

        throw new Exception(StringResolver.ResolveString(194119155));
    }
    /// <summary>
    /// Disposes the controller unless QueueLoad already did, resets every node, then zeroes the
    /// metric, which keeps it below the threshold.
    /// </summary>
    public void Dispose()
    {
        if (IsDisposed())
        {
            return;
        }

        if (!IsLoadQueued())
        {
            guards[guardKey].Write(() =>
            {
                GetController().Dispose();

            });
        }

        ForEachPoint(point =>
        {
            point.ResetDisposal();
        });


        ErrorMetric.Update(current =>
        {
            return 0;
        });
        SetDisposed(true);
    }
    /// <summary>
    /// Applies consumer action to every Extend
    /// </summary>
    public void ForEachPoint(Action<PointCloudNode> ele)
    {
        // Walks each layer's cell tree through GetChildren and calls the action on every node
        // reached.
        Clouds.ToList().ForEach(ex => ex.GetCells().Traverse(cell => cell.GetChildren(), point =>
        {
            ele(point);
        }, true));
    }

    /// <summary>
    /// Does nothing while an earlier unload task is still running or when nothing needs freeing.
    /// </summary>
    void Unload(double offset)
    {
        if (unloadTask != null && !unloadTask.IsCompleted || offset <= 0)
        {
            return;
        }

        unloadTask = Task.Run(() =>
        {
            // Works on a reversed copy, so the lowest-ranked nodes are visited first.
            List<PointCloudNode> items = new List<PointCloudNode>(SortedPoints);
            items.Reverse();
            foreach (var obj in items)
            {
                if (offset <= 0)
                {
                    break;
                }
                if (!obj.IsLoaded())
                {
                    continue;
                }
                double dif = 0;
                // The estimate is read before ResetDisposal, so it reflects the data the node
                // holds before it is released.
                obj.Pending.Read(guard =>
                {
                    dif += EstimateMemory(guard, obj.HasPostLoad(), obj.Flagged);
                });
                obj.ResetDisposal();
                // Each released node is handed to the controller, and its pre-release estimate
                // counts toward the requested amount; the loop stops once that amount is used up.
                controller.StoreCurrent(obj);
                offset -= dif;
            }
        });
    }

    private Task unloadTask;

    public static PointCloudSet Create(Section[] clouds, Func<byte[], int, int, DisposeGuard> generator, Func<List<PointCloudLayers>, double> MaxDensityFunction, TileLoader tracker, Action<PointCloudNode> geomCallback, ProgressReporter messageUpdate, Func<IPointCloudProcessor> creator, Vector33? offset, Func<PointCloudNode, DisposeGuard, DisposeGuard> pcprocessor, int cacheCategory)
    {
        if (clouds == null)
        {
            return null;
        }

        messageUpdate(false, StringResolver.ResolveString(194119124), string.Empty);

        double currentProg = 0;

        // Total item count across all sections, used only for the progress percentage.
        int total = clouds.Aggregate(0, (sum, section) => sum + section.GetItems().Count);

        List<PointCloudLayers> extents = new List<PointCloudLayers>();

        // A single processor is shared by every parallel load and then stored in the set as
        // Provider.
        IPointCloudProcessor cloudAccessObj = creator();


        clouds.ToList().ForEach(ele =>
        {
            // Items of one section load in parallel, while sections run one after another; the
            // lock below also guards the progress counter and the progress message.
            Parallel.ForEach(ele.GetItems(), (ex) =>
            {
                Action load = () =>
                {
                    // Items that are not point clouds return here without adding to the progress
                    // count.
                    if (ex.GetFormat() != CaptureElementKind.PointCloud)
                    {
                        return;
                    }
                    PointCloudLayers newExt = new PointCloudLayers(cloudAccessObj.GetProcessingData(ex.GetChecksum()), ele, ex);

                    var pointcloudprocessingnode = cloudAccessObj.GetProcessingNode(ex.GetChecksum());
                    newExt.SetCells(PointCloudNode.Create(pointcloudprocessingnode, newExt, generator, pcprocessor)
                        .GetChildren());

                    lock (extents)
                    {
                        extents.Add(newExt);

                        currentProg += 1;

                        // E.g. 3 of 8 loaded gives 37.5, which Math.Round turns into 38.
                        messageUpdate(false, StringResolver.ResolveString(194119124), (Math.Round(currentProg / total * 100)).ToString() + StringResolver.ResolveString(194119163));
                    }
                };

                // Up to five attempts; only TimeoutException is retried, the fifth timeout is
                // rethrown, and any other exception ends the load at once.
                int attempts = 0;
                while (attempts < 5)
                {
                    try
                    {
                        attempts++;
                        load();
                    }
                    catch (TimeoutException)
                    {
                        if (attempts > 4)
                        {
                            throw;
                        }
                        continue;
                    }
                    break;
                }
            });

        });



        messageUpdate(false, StringResolver.ResolveString(194118977), string.Empty);
        // Starts with inverted infinite corners so the first added point sets the box.
        BoundingBox2 total2 = new BoundingBox2(new Vector33(double.PositiveInfinity, double.PositiveInfinity, double.PositiveInfinity), new Vector33(double.NegativeInfinity, double.NegativeInfinity, double.NegativeInfinity));
        // With no offset given, the first loaded extent's global offset becomes the origin. No
        // set is created if no extent was loaded.
        if (extents.Count == 0)
        {
            return null;
        }
        Vector33 geolocStart = offset == null ? extents.First().GetProcessingData().GlobalOffset.ToDouble3() : offset.Value;

        total2.AddPoints(extents.Aggregate(new List<Vector33>(), (corners, e) =>
        {
            // Each layer is shifted by its own global offset minus the chosen origin, e.g. offset
            // (1000,0,0) with origin (900,0,0) moves it 100 along x; node bounds and sphere
            // centres are then transformed in place, while sphere radii stay as they are.
            e.identity = e.identity * Matrix4.CreateTranslation(e.GetProcessingData().GlobalOffset.ToDouble3() - geolocStart);
            e.GetCells().Traverse(cell => cell.GetChildren(), node =>
            {
                node.Bounds.Max = e.identity.TransformPoint(node.Bounds.Max);
                node.Bounds.Min = e.identity.TransformPoint(node.Bounds.Min);
                node.BoundingSphere = new MeasurePlane(e.identity.TransformPoint(node.BoundingSphere.Center), node.BoundingSphere.W);
            }, true);
            corners.Add(e.identity.TransformPoint(e.GetProcessingData().Min.ToDouble3()));
            corners.Add(e.identity.TransformPoint(e.GetProcessingData().Max.ToDouble3()));
            return corners;
        }));

        // Density is computed after the layers have been moved.
        double max = MaxDensityFunction(extents);

        return new PointCloudSet(extents.ToArray(), cloudAccessObj, max, total2, tracker, geomCallback, cacheCategory);
    }

    /// <summary>
    /// Builds a single layer without any origin shift, using its raw min and max as bounds, a
    /// TileLoader with fixed arguments, a callback that does nothing and page size 0, so colour
    /// estimates are always 0.
    /// </summary>
    public static PointCloudSet CreateFromFile(string path, Func<byte[], int, int, DisposeGuard> generator, Func<List<PointCloudLayers>, double> MaxDensityFunction, IServiceLocator licensing)
    {
        IPointCloudProcessor processor = new ImageLoader2(licensing);
        var cloud = new PointCloudLayers(processor.GetProcessingData(path), path);
        var file = processor.GetProcessingNode(path);
        var procBu = PointCloudNode.Create(file, cloud, generator, null);
        cloud.SetCells(procBu.GetChildren());
        BoundingBox2 total2 = new BoundingBox2(cloud.GetProcessingData().Min.ToDouble3(), cloud.GetProcessingData().Max.ToDouble3());
        List<PointCloudLayers> loaded = new List<PointCloudLayers>() { cloud };
        double max = MaxDensityFunction(loaded);
        TileLoader tileLoader = new TileLoader(1, 0, null, _ => null, false);
        return new PointCloudSet(loaded.ToArray(), processor, max, total2, tileLoader, _ => { }, 0);
    }

    public PointCloudNode TakePoint()
    {
        return GetController().PeekNextJob();
    }

    public void SetStatusProvider(Func<string> err)
    {
        GetController().FinishCurrent(err);
    }
    /// <summary>
    /// Cancelling the controller, and clearing its caches when taskcount is above 3, runs alongside
    /// the weighting, and the wait before publishing means Start never overlaps that cleanup.
    /// </summary>
    public void LoadSorted(int threadCount, Matrix4 dense, Matrix4 flatten,
        Matrix4 maxheight, List<Plane> maxValCapTrns, ulong taskcount)
    {
        Task chunksRun = Task.Run(() =>
        {
            GetController().CancelAll();

            if (taskcount > 3)
            {
                GetController().ClearCaches();
            }
        });

        Frustum frustum = new Frustum();
        frustum.SetFrustum(maxheight);
        frustum.LookAt(dense);

        List<PointCloudNode> results = new List<PointCloudNode>();

        ForEachPoint(point =>
        {
            point.UpdateWeight(threadCount, flatten, maxheight);

            point.SetSelected(point.IntersectsAny(maxValCapTrns));
            // Nodes that only partly overlap the frustum are marked hidden along with those
            // outside it.
            point.SetHidden(!(frustum.Classify(point.Bounds) == Frustum.Visibility2.Inside));
            results.Add(point);
        });

        // Layers 0 and 1 sort by squared weight, so weight 3 on layer 1 (key 9) ranks above weight
        // 5 on layer 3, while a weight of 0.5 drops to 0.25.
        Func<PointCloudNode, double> sortKey = point => point.GetLayer() < 2 ? point.GetWeight() * point.GetWeight() : point.GetWeight();
        results.Sort((first, second) => sortKey(second).CompareTo(sortKey(first)));

        chunksRun.Wait();

        SortedPoints = results;

        var visible = SortedPoints;

        // Takes the highest-ranked nodes that have no post-load data or are flagged, up to the
        // budget.
        visible = SortedPoints.Where(point => !point.HasPostLoad() || point.Flagged).Take(GetPointBudget()).ToList();

        VisiblePoints = visible;
        GetController().Start(Provider, SortedPoints, taskcount, frustum, maxValCapTrns);
    }

    public Task LoadSortedAsync(int threadCount, Matrix4 dense, Matrix4 flatten,
        Matrix4 maxheight, List<Plane> maxValCapTrns, ulong taskcount)
    {
        Task chunksRun = Task.Run(() =>
        {
            GetController().CancelAll();

            if (taskcount > 3)
            {
                GetController().ClearCaches();
            }
        });

        Frustum frustum = new Frustum();
        frustum.SetFrustum(maxheight);
        frustum.LookAt(dense);

        // Logistic falloff from 1 toward 0.2: a distance of 6 gives 0.6, 0 gives about 0.998, and
        // large distances approach 0.2.
        Func<double, double> falloff = distance => 0.2 + 0.8 / (1 + Math.Pow(2.718281828459045, distance - 6));

        List<PointCloudNode> results = new List<PointCloudNode>();

        ForEachPoint(point =>
        {

            point.UpdateWeight(threadCount, flatten, maxheight);

            // Distance from the eye to the sphere's surface; it is negative inside the sphere,
            // which pushes the factor toward 1.
            double dist = frustum.Eye.Distance(point.BoundingSphere.Center) - point.BoundingSphere.W;

            point.SetWeight(point.GetWeight() * falloff(dist));

            point.SetSelected(point.IntersectsAny(maxValCapTrns));
            point.SetHidden(!(frustum.Classify(point.Bounds) == Frustum.Visibility2.Inside));
            results.Add(point);
        });
        results.Sort((first, second) =>
        {
            return second.GetWeight().CompareTo(first.GetWeight());
        });

        chunksRun.Wait();

        SortedPoints = results;

        var visible = SortedPoints;

        // When the budget is not reached, VisiblePoints is the same list object as SortedPoints.
        visible = SortedPoints.Count > GetPointBudget() ? SortedPoints.Take(GetPointBudget()).ToList() : SortedPoints;

        VisiblePoints = visible;

        GetController().Start(Provider, SortedPoints, taskcount, frustum, maxValCapTrns);

        // The returned task keeps polling the controller and only completes once it reports no
        // pending work.
        return Task.Run(() =>
        {
            while (GetController().HasPendingWork())
            {
                // Wait
            }
        });
    }
}
