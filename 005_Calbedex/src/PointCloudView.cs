/*
 * Builds a combined view over one or more point-cloud sources, each a tree of nodes, and chooses
 * which nodes to load and draw for a camera. Factory methods turn project models (tile by tile, in
 * parallel) or a single file into processors whose node bounds are shifted to a shared origin.
 * Each load pass scores every node, sorts the list, and hands it to the NodeLoadScheduler while a
 * worker task steps that scheduler. Every node's load slot feeds a running memory figure in
 * ErrorSignal, and going above ErrorThreshold starts a background pass that unloads the
 * lowest-ranked nodes. Views over the same set of models share one static SharedQueue entry,
 * acquired in the constructor and released by Start, or by Dispose if Start never ran.
 */
using Autodesk.Navisworks.Api.DocumentParts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autodesk.Navisworks.Api.Common;
using Autodesk.Navisworks.Api.Graphics;
using Autodesk.Navisworks.Api.Interop.ComApi;
using Autodesk.Navisworks.Api.Plugins;
using Autodesk.Navisworks.Internal.ApiImplementation;
using BimServer;
using BimServer.Api;
using BimServer.DataModel;
using BimServer.Rendering;
using BimServer.Rendering.PointClouds;
using BimServer.Rendering.PointClouds.Contracts;


/// <summary>
/// Sources are fixed at construction; SelectedNodes and VisibleNodes are replaced wholesale by each
/// load pass, not edited in place.
/// </summary>
internal sealed class PointCloudView : IDisposable
{
	public readonly PointCloudProcessor[] Sources;
	/// <summary>
	/// Every node of every source, ranked by the last load pass; BudgetedRefiner walks it from the
	/// end.
	/// </summary>
	public List<PointCloudNode> SelectedNodes;
	/// <summary>
	/// Prefix of the ranked list capped at GetMaxNodes(); in the weighted pass it can be the same
	/// list object as SelectedNodes.
	/// </summary>
	public List<PointCloudNode> VisibleNodes;
	public readonly IPointCloudService Provider;
	public readonly double Tolerance;
	public readonly BoundingBox2 Bounds;
	/// <summary>
	/// Limit in the same megabyte units ComputeMemoryCost returns, compared against ErrorSignal in
	/// OnCostChanged.
	/// </summary>
	public double ErrorThreshold;
	/// <summary>
	/// Running memory total; its Changed event is checked by ViewHandlers.OnCostChanged.
	/// </summary>
	public readonly LoadSlot<double> ErrorSignal;
	private int maxNodes;
	public bool IsReady;
	private Task refineTask;
	private NodeLoadScheduler context;
	/// <summary>
	/// Shared by all views and keyed by ComputeQueueKey, so views over the same set of models use
	/// one SharedQueue; entries are never removed here.
	/// </summary>
	private static Dictionary<ulong, SharedQueue> queues = new Dictionary<ulong, SharedQueue>();
	private ulong queueKey;
	private int pointsPerPatch;
	private bool disposed;
	private bool started;

	public PointCloudView(PointCloudProcessor[] sources, IPointCloudService provider, double tolerance, BoundingBox2 bounds, NodeLoadScheduler context, Action<PointCloudNode> onNodeAdded, int pointsPerPatch = 0)
	{
		PointCloudView.ViewHandlers handlers = new PointCloudView.ViewHandlers();
		handlers.OnNodeAdded = onNodeAdded;
		handlers.Owner = this;
		this.SelectedNodes = new List<PointCloudNode>();
		this.VisibleNodes = new List<PointCloudNode>();
		this.ErrorThreshold = 128.0;
		this.ErrorSignal = new LoadSlot<double>(0.0);
		this.maxNodes = 8000;
		this.Sources = sources;
		this.Provider = provider;
		this.Tolerance = tolerance;
		this.Bounds = bounds;
		this.queueKey = PointCloudView.ComputeQueueKey(sources);
		this.SetContext(context);
		// Create the entry only on first use of this key, so a second view over the same models
		// shares the existing queue.
		bool flag = !PointCloudView.queues.ContainsKey(this.queueKey);
		if (flag)
		{
			PointCloudView.queues[this.queueKey] = new SharedQueue();
		}
		// Each view acquires once here and releases in Start, or in Dispose if Start never ran.
		PointCloudView.queues[this.queueKey].Acquire(delegate
		{
		});
		this.pointsPerPatch = pointsPerPatch;
		// Subscribing every node's load slot makes each load or unload of a node's chunk adjust
		// the memory total.
		this.ForEachNode(new Action<PointCloudNode>(handlers.Subscribe));
		this.ErrorSignal.Changed += new LoadSlot<double>.ChangedHandler(handlers.OnCostChanged);
	}


	/// <summary>
	/// The product ignores order, so the key depends only on the model ids: ids 2 and 3 give 12302
	/// × 18453 = 227008806 in either order. Sources must be non-empty, as First throws otherwise; a
	/// null model on the first source maps to key 1.
	/// </summary>
	private static ulong ComputeQueueKey(PointCloudProcessor[] sources)
	{
		bool flag = sources.First<PointCloudProcessor>().GetModel() == null;
		ulong result;
		if (flag)
		{
			result = 1UL;
		}
		else
		{
			int count = sources.Length;
			ulong num = 1UL;
			for (int index = 0; index < count; index++)
			{
				num *= (ulong)((long)sources[index].GetModel().GetId()) * 6151UL;
			}
			result = num;
		}
		return result;
	}


	public int GetMaxNodes()
	{
		int result = this.maxNodes;
		return result;
	}


	public void SetMaxNodes(int value)
	{
		this.maxNodes = value;
	}


	public NodeLoadScheduler GetContext()
	{
		NodeLoadScheduler result = this.context;
		return result;
	}


	private void SetContext(NodeLoadScheduler value)
	{
		this.context = value;
	}


	/// <summary>
	/// Subtracts the node's current patch cost from ErrorSignal; the probe starts at 0, so if Read
	/// does not call back the total is unchanged.
	/// </summary>
	public void EvaluateNode(PointCloudNode node)
	{
		PointCloudView.LodCostCalculator calculator = new PointCloudView.LodCostCalculator();
		calculator.Node = node;
		calculator.Owner = this;
		this.ErrorSignal.Update(new Func<double, double>(calculator.ComputeCost));
	}


	/// <summary>
	/// Returns megabytes: 8 bytes per point, plus 4 more per point when the node post-processes and
	/// pointsPerPatch is set, plus ComputePatchCost while the node is not ready. A null chunk costs
	/// 0. Example: 1000 points without post-process give 8000 / 1048576 ≈ 0.0076.
	/// </summary>
	private double ComputeMemoryCost(ChunkData chunk, bool hasPostProcess, bool isReady)
	{
		double num = 0.0;
		bool flag = chunk != null;
		if (flag)
		{
			num += chunk.PointCount * 8.0;
			bool flag2 = hasPostProcess;
			if (flag2)
			{
				bool flag3 = this.pointsPerPatch != 0;
				if (flag3)
				{
					num += chunk.PointCount * 4.0;
					bool flag4 = !isReady;
					if (flag4)
					{
						num += this.ComputePatchCost(chunk);
					}
				}
			}
		}
		return num / 1048576.0;
	}


	/// <summary>
	/// Patch count rounds up: 1000 points at 256 per patch give (1000 + 255) / 256 = 4 patches, so
	/// 4000 + 4·6·4 + 4·4 = 4112 bytes ≈ 0.0039 MB. A null chunk or zero pointsPerPatch yields 0
	/// and skips the division.
	/// </summary>
	private double ComputePatchCost(ChunkData chunk)
	{
		double num = 0.0;
		bool flag = chunk != null;
		if (flag)
		{
			bool flag2 = this.pointsPerPatch != 0;
			if (flag2)
			{
				int num2 = (chunk.PointCount + this.pointsPerPatch - 1) / this.pointsPerPatch;
				num += (double)(chunk.PointCount * 4);
				num += (double)(num2 * 6) * 4.0;
				num += (double)(num2 * 4);
			}
		}
		return num / 1048576.0;
	}


	public bool IsDisposed()
	{
		bool result = this.disposed;
		return result;
	}


	private void SetDisposed(bool value)
	{
		this.disposed = value;
	}


	public bool IsStarted()
	{
		bool result = this.started;
		return result;
	}


	private void SetStarted(bool value)
	{
		this.started = value;
	}


	/// <summary>
	/// Only the first call releases the queue; the callback handed to SharedQueue disposes the
	/// scheduler context.
	/// </summary>
	public void Start()
	{
		bool flag = this.IsStarted();
		if (!flag)
		{
			PointCloudView.queues[this.queueKey].Release(delegate
			{
				this.GetContext().Dispose();
			});
			this.SetStarted(true);
		}
	}


	/// <summary>
	/// Throws until Start has run; returns the ranked list itself, not a copy.
	/// </summary>
	public List<PointCloudNode> GetNodes()
	{
		bool flag = this.IsStarted();
		if (!flag)
		{
			throw new Exception(ResourceStringCache.GetString(-1250836699));
		}

		List<PointCloudNode> result = this.SelectedNodes;
		return result;
	}


	/// <summary>
	/// The disposed flag makes repeat calls do nothing. Releases the queue only if Start never did,
	/// drops every node's loaded data, then resets ErrorSignal to 0.
	/// </summary>
	public void Dispose()
	{
		bool flag = this.IsDisposed();
		if (!flag)
		{
			bool flag2 = !this.IsStarted();
			if (flag2)
			{
				PointCloudView.queues[this.queueKey].Release(delegate
				{
					this.GetContext().Dispose();
				});
			}
			this.ForEachNode(delegate (PointCloudNode node)
			{
				node.ReleaseLoaded();
			});
			this.ErrorSignal.Update((double _) => 0.0);
			this.SetDisposed(true);
		}
	}


	/// <summary>
	/// Visits each source's output tree in Sources order through TreeAggregates.Traverse,
	/// descending by Children().
	/// </summary>
	public void ForEachNode(Action<PointCloudNode> action)
	{
		PointCloudView.NodeDispatcher dispatcher = new PointCloudView.NodeDispatcher();
		dispatcher.Callback = action;
		this.Sources.ToList<PointCloudProcessor>().ForEach(new Action<PointCloudProcessor>(dispatcher.DispatchModel));
	}


	/// <summary>
	/// The scheduler loop runs on a worker task while this thread scores and sorts nodes; the
	/// method blocks on that task before publishing the lists and scheduling loads. loadCount is
	/// the number of Step calls.
	/// </summary>
	public void LoadSorted(int level, Matrix42 view, Matrix42 minOffset, Matrix42 maxOffset, List<Plane> planes, ulong loadCount)
	{
		PointCloudView.SortedLoadContext loadContext = new PointCloudView.SortedLoadContext();
		loadContext.Owner = this;
		loadContext.MaxWaitTicks = loadCount;
		loadContext.Level = level;
		loadContext.MinOffset = minOffset;
		loadContext.MaxOffset = maxOffset;
		loadContext.Tags = planes;
		// Started before scoring so stepping overlaps with it; the only fields LoadLoop reads,
		// Owner and MaxWaitTicks, are already set.
		Task task = Task.Run(new Action(loadContext.LoadLoop));
		loadContext.Encoder = new Frustum();
		loadContext.Encoder.SetProjection(loadContext.MaxOffset);
		loadContext.Encoder.SetView(view);
		loadContext.SortedNodes = new List<PointCloudNode>();
		// Encoder and SortedNodes must exist before this call, since ProcessNode uses both.
		this.ForEachNode(new Action<PointCloudNode>(loadContext.ProcessNode));
		// Nodes with Index() below 2 rank by squared weight: weight 0.5 at index 1 scores 0.25, so
		// it sorts after weight 0.4 at index 3.
		loadContext.ErrorSelector = delegate (PointCloudNode node)
		{
			bool flag10 = node.Index() < 2;
			double result;
			if (flag10)
			{
				result = node.Weight() * node.Weight();
			}
			else
			{
				result = node.Weight();
			}
			return result;
		};
		// ErrorSelector must be set before sorting because CompareByCost calls it; the order is
		// highest score first.
		loadContext.SortedNodes.Sort(new Comparison<PointCloudNode>(loadContext.CompareByCost));
		task.Wait();
		this.SelectedNodes = loadContext.SortedNodes;
		// Only nodes without post-processing, or whose post-processing is ready, are drawable; the
		// first GetMaxNodes() of those are kept.
		this.VisibleNodes = (from node in loadContext.SortedNodes
					where !node.HasPostProcess() || node.IsReady
					select node).Take(this.GetMaxNodes()).ToList<PointCloudNode>();
		this.GetContext().Schedule(this.Provider, this.SelectedNodes, loadContext.MaxWaitTicks, loadContext.Encoder, loadContext.Tags);
	}


	/// <summary>
	/// Same flow as LoadSorted, but each weight is scaled by distance from the near plane and nodes
	/// are ordered by that scaled weight alone. The returned task drains the scheduler with
	/// ProcessNext until it returns false.
	/// </summary>
	public Task LoadWeightedAsync(int level, Matrix42 view, Matrix42 minOffset, Matrix42 maxOffset, List<Plane> planes, ulong budget)
	{
		PointCloudView.WeightedLoadContext loadContext = new PointCloudView.WeightedLoadContext();
		loadContext.Owner = this;
		loadContext.Budget = budget;
		loadContext.Level = level;
		loadContext.MinOffset = minOffset;
		loadContext.MaxOffset = maxOffset;
		loadContext.Tags = planes;
		Task task = Task.Run(new Action(loadContext.RunLoop));
		loadContext.Encoder = new Frustum();
		loadContext.Encoder.SetProjection(loadContext.MaxOffset);
		loadContext.Encoder.SetView(view);
		// Logistic falloff from 1 toward 0.2: distance 0 gives about 0.998, distance 6 gives 0.6,
		// and large distances approach 0.2, so far nodes keep at least a fifth of their weight.
		loadContext.WeightFunc = delegate (double distance)
		{
			double result = 0.2 + 0.8 / (1.0 + Math.Pow(2.718281828459045, distance - 6.0));
			return result;
		};
		loadContext.ProcessedNodes = new List<PointCloudNode>();
		this.ForEachNode(new Action<PointCloudNode>(loadContext.ProcessWeightedNode));
		loadContext.ProcessedNodes.Sort((PointCloudNode first, PointCloudNode second) => second.Weight().CompareTo(first.Weight()));
		task.Wait();
		this.SelectedNodes = loadContext.ProcessedNodes;
		// Unlike LoadSorted, no readiness filter is applied; when the list fits under the cap
		// VisibleNodes is the same list object as SelectedNodes.
		this.VisibleNodes = ((loadContext.ProcessedNodes.Count <= this.GetMaxNodes()) ? loadContext.ProcessedNodes : loadContext.ProcessedNodes.Take(this.GetMaxNodes()).ToList<PointCloudNode>());
		this.GetContext().Schedule(this.Provider, this.SelectedNodes, loadContext.Budget, loadContext.Encoder, loadContext.Tags);
		return Task.Run(new Action(loadContext.Drain));
	}


	/// <summary>
	/// Runs one background refine at a time; a call while the previous refine is running, or with a
	/// non-positive amount, is dropped rather than queued.
	/// </summary>
	private void TrimMemory(double amount)
	{
		PointCloudView.BudgetedRefiner refiner = new PointCloudView.BudgetedRefiner();
		refiner.Owner = this;
		refiner.remainingBudget = amount;
		bool flag = this.refineTask != null && !this.refineTask.IsCompleted || refiner.remainingBudget <= 0.0;
		if (!flag)
		{
			this.refineTask = Task.Run(new Action(refiner.Refine));
		}
	}


	/// <summary>
	/// Returns null for null models or when no tile finishes building. Models are handled one after
	/// another, but each model's tiles build in parallel, so the order of Sources follows
	/// completion order.
	/// </summary>
	public static PointCloudView CreateFromModels(ProjectModel[] models, Func<byte[], int, int, ChunkData> readPoints, Func<List<PointCloudProcessor>, double> computeTolerance, NodeLoadScheduler context, Action<PointCloudNode> onNodeAdded, PointCloudView.StatusCallback status, Func<IPointCloudService> createService, Vector32? origin, Func<PointCloudNode, ChunkData, ChunkData> computeCost, int pointsPerPatch)
	{
		PointCloudView.LoadContext loadContext = new PointCloudView.LoadContext();
		loadContext.ReadPoints = readPoints;
		loadContext.ComputeCost = computeCost;
		loadContext.Logger = status;
		bool flag = models == null;
		PointCloudView result;
		if (flag)
		{
			result = null;
		}
		else
		{
			loadContext.Logger(false, ResourceStringCache.GetString(-1250836734), string.Empty);
			loadContext.processedCount = 0.0;
			// Tile count over all models, the denominator of the progress percentage.
			loadContext.totalCount = models.Aggregate(0, (int count, ProjectModel model) => count + model.GetContexts().Count);
			loadContext.Nodes = new List<PointCloudProcessor>();
			loadContext.Loader = createService();
			models.ToList<ProjectModel>().ForEach(new Action<ProjectModel>(loadContext.AddModel));
			loadContext.Logger(false, ResourceStringCache.GetString(-1250836585), string.Empty);
			// Inverted infinite box, so the first encapsulated point replaces both corners.
			BoundingBox2 bounds = new BoundingBox2(new Vector32(double.PositiveInfinity, double.PositiveInfinity, double.PositiveInfinity), new Vector32(double.NegativeInfinity, double.NegativeInfinity, double.NegativeInfinity));
			if (loadContext.Nodes.Count == 0)
			{
				return null;
			}
			// Without an explicit origin, the first built processor's global offset becomes the
			// shared origin, so that processor gets a zero shift.
			loadContext.Origin = ((origin != null) ? origin.Value : loadContext.Nodes.First<PointCloudProcessor>().GetProcessingData().GlobalOffset.ToDouble3());
			// AppendBounds moves each processor's nodes to the origin and returns its transformed
			// corners, which then widen the box.
			bounds.Encapsulate(loadContext.Nodes.Aggregate(new List<Vector32>(), new Func<List<Vector32>, PointCloudProcessor, List<Vector32>>(loadContext.AppendBounds)));
			double num = computeTolerance(loadContext.Nodes);
			result = new PointCloudView(loadContext.Nodes.ToArray(), loadContext.Loader, num, bounds, context, onNodeAdded, pointsPerPatch);
		}
		return result;
	}


	/// <summary>
	/// One-source view: bounds come straight from the processing data with no origin shift, and
	/// pointsPerPatch 0 means memory cost counts only 8 bytes per point.
	/// </summary>
	public static PointCloudView CreateFromFile(string path, Func<byte[], int, int, ChunkData> readPoints, Func<List<PointCloudProcessor>, double> computeTolerance, IJsonLoader jsonLoader)
	{
		IPointCloudService service = new PointCloudService(jsonLoader);
		PointCloudProcessor processor = new PointCloudProcessor(service.GetProcessingData(path), path);
		PointCloudProcessingNode processingNode = service.GetPointCloudProcessingType(path);
		processor.SetOutputs(PointCloudNode.FromProcessingNode(processingNode, processor, readPoints, null).Children());
		BoundingBox2 bounds = new BoundingBox2(processor.GetProcessingData().Min.ToDouble3(), processor.GetProcessingData().Max.ToDouble3());
		List<PointCloudProcessor> list = new List<PointCloudProcessor>
		{
			processor
		};
		double num = computeTolerance(list);
		NodeLoadScheduler nodeLoader = new NodeLoadScheduler(1, 0, null, (string _) => null, false);
		PointCloudView result = new PointCloudView(list.ToArray(), service, num, bounds, nodeLoader, delegate (PointCloudNode obj)
		{
		}, 0);
		return result;
	}


	public PointCloudNode GetFirstNode()
	{
		PointCloudNode result = this.GetContext().GetFirstNode();
		return result;
	}


	public void SetStatusProvider(Func<string> provider)
	{
		this.GetContext().SetStatusProvider(provider);
	}


	/// <summary>
	/// State for one CreateFromModels call; parallel tile builds write Nodes and processedCount
	/// under a lock on Nodes.
	/// </summary>
	private sealed class LoadContext
	{
		public IPointCloudService Loader;
		public Func<byte[], int, int, ChunkData> ReadPoints;
		public Func<PointCloudNode, ChunkData, ChunkData> ComputeCost;
		public List<PointCloudProcessor> Nodes;
		public double processedCount;
		public PointCloudView.StatusCallback Logger;
		public double totalCount;
		public Vector32 Origin;

		internal void AddModel(ProjectModel model)
		{
			PointCloudView.ModelBuildContext buildContext = new PointCloudView.ModelBuildContext();
			buildContext.Builder = this;
			buildContext.Model = model;
			Parallel.ForEach<ProcessingContext>(buildContext.Model.GetContexts(), new Action<ProcessingContext>(buildContext.BuildTile));
		}


		/// <summary>
		/// Appends a translation by GlobalOffset minus Origin to the processor's Options, applies
		/// the result to every node's bounds, and adds the transformed min and max corners to
		/// points. Options changes in place, so a second call on the same processor would shift it
		/// twice.
		/// </summary>
		internal List<Vector32> AppendBounds(List<Vector32> points, PointCloudProcessor processor)
		{
			PointCloudView.NodeTransform transform = new PointCloudView.NodeTransform();
			transform.Transform = processor;
			transform.Transform.Options = transform.Transform.Options * Matrix42.CreateTranslation(transform.Transform.GetProcessingData().GlobalOffset.ToDouble3() - this.Origin);
			TreeAggregates.Traverse<PointCloudNode>(transform.Transform.GetOutputs(), (PointCloudNode node) => node.Children(), new Action<PointCloudNode>(transform.ApplyTransform), true);
			points.Add(transform.Transform.Options.MultiplyPoint(transform.Transform.GetProcessingData().Min.ToDouble3()));
			points.Add(transform.Transform.Options.MultiplyPoint(transform.Transform.GetProcessingData().Max.ToDouble3()));
			return points;
		}
	}


	private sealed class BudgetedRefiner
	{
		public PointCloudView Owner;
		public double remainingBudget;

		/// <summary>
		/// Walks a copy of SelectedNodes, taken once at the start, from the lowest-ranked end,
		/// unloading nodes that hold data until remainingBudget reaches 0.
		/// </summary>
		internal void Refine()
		{
			List<PointCloudNode> nodes = new List<PointCloudNode>(this.Owner.SelectedNodes);
			nodes.Reverse();
			foreach (PointCloudNode node in nodes)
			{
				PointCloudView.NodeBudgetTracker tracker = new PointCloudView.NodeBudgetTracker();
				tracker.Owner = this;
				tracker.Node = node;
				if (this.remainingBudget <= 0.0)
				{
					return;
				}
				if (tracker.Node.HasLoadedData())
				{
					// Cost is taken from the chunk before it is released; if Read does not call
					// back, the budget does not shrink for this node.
					tracker.Node.Loader.Read(new Action<ChunkData>(tracker.SubtractRenderCost));
					tracker.Node.ReleaseLoaded();
					this.Owner.GetContext().Unload(tracker.Node);
				}
			}
		}
	}


	private sealed class NodeBudgetTracker
	{
		public PointCloudNode Node;
		public PointCloudView.BudgetedRefiner Owner;

		/// <summary>
		/// Uses the same ComputeMemoryCost formula that fed ErrorSignal.
		/// </summary>
		internal void SubtractRenderCost(ChunkData chunk)
		{
			this.Owner.remainingBudget -= this.Owner.Owner.ComputeMemoryCost(chunk, this.Node.HasPostProcess(), this.Node.IsReady);
		}
	}


	private sealed class SortedLoadContext
	{
		public PointCloudView Owner;
		public ulong MaxWaitTicks;
		public int Level;
		public Matrix42 MinOffset;
		public Matrix42 MaxOffset;
		public List<Plane> Tags;
		public Frustum Encoder;
		public List<PointCloudNode> SortedNodes;
		public Func<PointCloudNode, double> ErrorSelector;

		/// <summary>
		/// Begin once, then MaxWaitTicks steps; 0 means only Begin runs.
		/// </summary>
		internal void LoadLoop()
		{
			this.Owner.GetContext().Begin();
			for (long num = 0L; num < (long)this.MaxWaitTicks; num += 1L)
			{
				this.Owner.GetContext().Step();
			}
		}


		/// <summary>
		/// Selected means the node crosses any given plane; visible means the frustum does not put
		/// its box fully outside. Every node is added regardless of both flags.
		/// </summary>
		internal void ProcessNode(PointCloudNode node)
		{
			node.UpdateWeight(this.Level, this.MinOffset, this.MaxOffset);
			node.SetSelected(node.IntersectsAnyPlane(this.Tags));
			node.SetVisible(this.Encoder.Classify(node.BoundingVolume) != Frustum.Containment.Outside);
			this.SortedNodes.Add(node);
		}


		/// <summary>
		/// Arguments are swapped so the sort puts the highest score first.
		/// </summary>
		internal int CompareByCost(PointCloudNode first, PointCloudNode second)
		{
			return this.ErrorSelector(second).CompareTo(this.ErrorSelector(first));
		}
	}


	private sealed class WeightedLoadContext
	{
		public PointCloudView Owner;
		public ulong Budget;
		public int Level;
		public Matrix42 MinOffset;
		public Matrix42 MaxOffset;
		public Frustum Encoder;
		public Func<double, double> WeightFunc;
		public List<Plane> Tags;
		public List<PointCloudNode> ProcessedNodes;

		internal void RunLoop()
		{
			this.Owner.GetContext().Begin();
			for (long num = 0L; num < (long)this.Budget; num += 1L)
			{
				this.Owner.GetContext().Step();
			}
		}


		internal void ProcessWeightedNode(PointCloudNode node)
		{
			node.UpdateWeight(this.Level, this.MinOffset, this.MaxOffset);
			// Distance from the near plane to the sphere's near side: center distance minus
			// radius.
			double num = this.Encoder.NearPlane.DistanceTo(node.BoundingSphere.Center) - node.BoundingSphere.W;
			double num2 = this.WeightFunc(num);
			node.SetWeight(node.Weight() * num2);
			node.SetSelected(node.IntersectsAnyPlane(this.Tags));
			node.SetVisible(this.Encoder.Classify(node.BoundingVolume) != Frustum.Containment.Outside);
			this.ProcessedNodes.Add(node);
		}


		/// <summary>
		/// Blocks its task until ProcessNext reports no further work.
		/// </summary>
		internal void Drain()
		{
			while (this.Owner.GetContext().ProcessNext())
			{
			}
		}
	}


	private sealed class CostDelta
	{
		public ChunkData Before;
		public ChunkData After;
		public PointCloudView.NodeSubscription Subscription;

		/// <summary>
		/// Adds the previous chunk's cost and subtracts the new chunk's, both priced with the
		/// node's current post-process and ready flags. Example: before null, after 1000 points
		/// without post-process gives value − 0.0076.
		/// </summary>
		internal double ComputeDelta(double value)
		{
			return value + this.Subscription.Owner.Owner.ComputeMemoryCost(this.Before, this.Subscription.Node.HasPostProcess(), this.Subscription.Node.IsReady) - this.Subscription.Owner.Owner.ComputeMemoryCost(this.After, this.Subscription.Node.HasPostProcess(), this.Subscription.Node.IsReady);
		}
	}


	private sealed class NodeSubscription
	{
		public PointCloudNode Node;
		public PointCloudView.ViewHandlers Owner;

		/// <summary>
		/// Runs on every change, loads and unloads alike, and passes the node to the onNodeAdded
		/// callback each time.
		/// </summary>
		internal void OnNodeChanged(ChunkData before, ChunkData after)
		{
			PointCloudView.CostDelta delta = new PointCloudView.CostDelta();
			delta.Subscription = this;
			delta.Before = before;
			delta.After = after;
			this.Owner.Owner.ErrorSignal.Update(new Func<double, double>(delta.ComputeDelta));
			this.Owner.OnNodeAdded(this.Node);
		}
	}


	private sealed class NodeDispatcher
	{
		public Action<PointCloudNode> Callback;
		public Action<PointCloudNode> ForwardCallback;

		/// <summary>
		/// Caches the forwarding delegate on first use so every source reuses one instance.
		/// </summary>
		internal void DispatchModel(PointCloudProcessor processor)
		{
			if (this.ForwardCallback == null)
			{
				this.ForwardCallback = new Action<PointCloudNode>(this.Forward);
			}
			TreeAggregates.Traverse<PointCloudNode>(processor.GetOutputs(), (PointCloudNode node) => node.Children(), this.ForwardCallback, true);
		}


		internal void Forward(PointCloudNode node)
		{
			this.Callback(node);
		}
	}


	private sealed class ViewHandlers
	{
		public PointCloudView Owner;
		public Action<PointCloudNode> OnNodeAdded;

		internal void Subscribe(PointCloudNode node)
		{
			PointCloudView.NodeSubscription subscription = new PointCloudView.NodeSubscription();
			subscription.Owner = this;
			subscription.Node = node;
			subscription.Node.Loader.Changed += new LoadSlot<ChunkData>.ChangedHandler(subscription.OnNodeChanged);
		}


		/// <summary>
		/// Over the threshold, asks to trim cost minus half the threshold: cost 200 with threshold
		/// 128 requests 136.
		/// </summary>
		internal void OnCostChanged(double cost, double previous)
		{
			bool flag = cost > this.Owner.ErrorThreshold;
			if (flag)
			{
				this.Owner.TrimMemory(cost - this.Owner.ErrorThreshold / 2.0);
			}
		}
	}


	private sealed class CloudBuildJob
	{
		public ProcessingContext Tile;
		public PointCloudView.ModelBuildContext Context;

		internal void BuildCloud()
		{
			// Tiles whose status is not Completed are skipped and do not advance the progress
			// count.
			bool flag = this.Tile.GetStatus() != ProcessingStatus.Completed;
			if (!flag)
			{
				PointCloudProcessor processor = new PointCloudProcessor(this.Context.Builder.Loader.GetProcessingData(this.Tile.GetPath()), this.Context.Model, this.Tile);
				PointCloudProcessingNode processingNode = this.Context.Builder.Loader.GetPointCloudProcessingType(this.Tile.GetPath());
				processor.SetOutputs(PointCloudNode.FromProcessingNode(processingNode, processor, this.Context.Builder.ReadPoints, this.Context.Builder.ComputeCost).Children());
				List<PointCloudProcessor> nodes = this.Context.Builder.Nodes;

				// The lock guards the list and the counter, since BuildTile runs on
				// Parallel.ForEach threads.
				lock (nodes)
				{
					this.Context.Builder.Nodes.Add(processor);
					double num = this.Context.Builder.processedCount;
					this.Context.Builder.processedCount = num + 1.0;
					// Math.Round rounds halves to even by default: 3 of 8 tiles is 37.5, shown as
					// 38.
					this.Context.Builder.Logger(false, ResourceStringCache.GetString(-1250836734), ((int)(Math.Round(this.Context.Builder.processedCount / this.Context.Builder.totalCount * 100.0))).ToString() + ResourceStringCache.GetString(-1250836691));
				}
			}
		}
	}


	private sealed class NodeTransform
	{
		public PointCloudProcessor Transform;

		/// <summary>
		/// Min and max corners are transformed separately; the sphere keeps its radius W and only
		/// its center moves.
		/// </summary>
		internal void ApplyTransform(PointCloudNode node)
		{
			node.BoundingVolume.Max = this.Transform.Options.MultiplyPoint(node.BoundingVolume.Max);
			node.BoundingVolume.Min = this.Transform.Options.MultiplyPoint(node.BoundingVolume.Min);
			node.BoundingSphere = new BoundingSphere2(this.Transform.Options.MultiplyPoint(node.BoundingSphere.Center), node.BoundingSphere.W);
		}
	}


	private sealed class RenderCostProbe
	{
		public double Cost;
		public PointCloudView.LodCostCalculator Parent;

		internal void Measure(ChunkData chunk)
		{
			this.Cost = this.Parent.Owner.ComputePatchCost(chunk);
		}
	}


	private sealed class ModelBuildContext
	{
		public ProjectModel Model;
		public PointCloudView.LoadContext Builder;

		/// <summary>
		/// Up to 5 attempts, retried only on TimeoutException; the fifth timeout is rethrown and
		/// any other exception escapes on the first attempt.
		/// </summary>
		internal void BuildTile(ProcessingContext tile)
		{
			PointCloudView.CloudBuildJob job = new PointCloudView.CloudBuildJob();
			job.Context = this;
			job.Tile = tile;
			Action action = new Action(job.BuildCloud);
			int attempts = 0;
			while (attempts < 5)
			{
				try
				{
					attempts++;
					action();
				}
				catch (TimeoutException ex)
				{
					if (attempts > 4)
					{
						throw ex;
					}
					continue;
				}
				break;
			}
		}
	}


	private sealed class LodCostCalculator
	{
		public PointCloudNode Node;
		public PointCloudView Owner;

		/// <summary>
		/// Returns the input minus the node's patch cost, or the input unchanged if Read never
		/// invokes Measure.
		/// </summary>
		internal double ComputeCost(double value)
		{
			PointCloudView.RenderCostProbe probe = new PointCloudView.RenderCostProbe();
			probe.Parent = this;
			probe.Cost = 0.0;
			this.Node.Loader.Read(new Action<ChunkData>(probe.Measure));
			return value - probe.Cost;
		}
	}


	/// <summary>
	/// Every call in this file passes false for completed.
	/// </summary>
	public delegate void StatusCallback(bool completed, string message, string detail);
}
