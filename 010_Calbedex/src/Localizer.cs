using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;


internal abstract class BuildingImporter<T> : ISessionProvider
    {
        private readonly IExportSession service;
        private readonly ItemResolver rpcService;

        private List<BimFileSource> modelMap;

        public abstract Command GetSessionInfo();

        protected BuildingImporter(IExportSession service, ItemResolver rpcService)
        {
            this.service = service;
            this.rpcService = rpcService;
            // The source list is read once at construction.
            this.modelMap = this.service.GetToolState().GetSources();
        }

        /// <summary>
        /// The building's base id and id become the range bounds of the registered key, with
        /// timestamp 0 and an empty label.
        /// </summary>
        public void UploadBuilding(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building building)
        {
            RangeOptions modelKey = new RangeOptions
            {
                MinValue = (long)building.BuildingBaseId,
                MaxValue = (long)building.BuildingId
            };
            modelKey.SetTimestamp(0L);
            modelKey.SetLabel(string.Empty);
            this.rpcService.AddItem(modelKey, building.Name);
        }

        /// <summary>
        /// Returns false without logging when no single building matches; every exception is logged
        /// as fatal, marks the status as danger, and also gives false.
        /// </summary>
        public bool TryImport()
        {
            try
            {
                Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building building = GetBuilding();
                if (building == null)
                {
                    return false;
                }
                bool isValid = this.IsValidBuilding(building);
                if (isValid)
                {
                    this.UploadBuilding(building);
                }
                return isValid;
            }
            catch (ImportErrors.ImportException ex)
            {
                this.service.GetLogSink().UpdateStatus(LogSink.FileItem.danger);
                Logger.LogFatal(StringResolver.ResolveString(194168018), ex);
                return false;
            }
            catch (ImportErrors.LookupException ex)
            {
                this.service.GetLogSink().UpdateStatus(LogSink.FileItem.danger);
                Logger.LogFatal(StringResolver.ResolveString(194167951), ex);
                return false;
            }
            catch (ImportErrors.ServiceException ex)
            {
                this.service.GetLogSink().UpdateStatus(LogSink.FileItem.danger);
                Logger.LogFatal(StringResolver.ResolveString(194167887), ex);
                return false;
            }
            catch (Exception ex)
            {
                this.service.GetLogSink().UpdateStatus(LogSink.FileItem.danger);
                Logger.LogFatal(StringResolver.ResolveString(194167816), ex);
                return false;  
            }
        }

        private Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building GetBuilding()
        {
            IProjectApi modelProvider = this.service.GetAdapter().GetClient().GetProjectApi();
            UploadJob job = this.service.GetSettings();
            // A missing job falls back to id 0 for the lookup.
            long resultId = job?.Id ?? 0L;
            UploadJob currentJob = this.service.GetSettings();

            Logger.LogDebug(StringResolver.ResolveString(194168775) + currentJob?.Name + StringResolver.ResolveString(194123022), null);

            List<BimFileSource> sources = this.service.GetToolState().GetSources();
            string buildingGuid = sources.FirstOrDefault()?.Guid;
            List<ModelRecord2> models = modelProvider.GetItems(resultId);

            if (models == null || models.Count <= 0)
            {
                return null;
            }
            
            Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building building;
            // A project with exactly one model takes it directly; with several, the first source's
            // Guid must match exactly one model, or the result is null.
            if (models.Count == 1)
            {
                building = Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building.From(models[0]);
            }
            else
            {
                List<ModelRecord2> file = modelProvider.FindItems(resultId, buildingGuid);
                building = file.Count == 1 ? Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building.From(file.First()) : null;
            }

            return building;
        }

        public bool IsValidBuilding(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building building)
        {
            BuildingValidator validator = new BuildingValidator();
            return validator.ValidateFor(building, MessageArgs.Default).IsValid;
        }
    }

internal sealed class EntityCodeGenerator : ScriptBuilder
    {
        protected override StringBuilder BuildPrologue(bool includeHeader)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(StringResolver.ResolveString(194220831));
            builder.AppendLine(StringResolver.ResolveString(194216156));
            builder.AppendLine(StringResolver.ResolveString(194216172));
            if (includeHeader)
            {
                ScriptBuilder.Imports imports = CollectImports();
                builder.AppendLine(StringResolver.ResolveString(194223386));

                if (imports.Namespaces.Any())
                {
                    builder.AppendLine(StringResolver.ResolveString(194223334));
                
                    foreach (string item in imports.Namespaces)
                    {
                        builder.AppendLine(item);
                    }  
                }
                builder.AppendLine();
            }
            return builder;
        }

        protected override StringBuilder BuildBody()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine();
            builder.AppendLine(StringResolver.ResolveString(194216114));
            builder.AppendLine(string.Format(StringResolver.ResolveString(194216004), GetResolver().GetName(), '{'));
            if (!string.IsNullOrEmpty(GetResolver().Description))
            {
                builder.AppendLine();
                builder.AppendLine(StringResolver.ResolveString(194215944) + GetResolver().Description + StringResolver.ResolveString(194224090));
                builder.AppendLine();
            }
            foreach (string line in BuildEntries())
            {
                builder.AppendLine(line);
            }
            builder.AppendLine(string.Format(StringResolver.ResolveString(194175717), '}'));
            builder.AppendLine();
            return builder;
        }

        private IEnumerable<string> BuildEntries()
        {
            List<string> source = new List<string>();
            foreach (ElementConfig config in this.types)
            {
                // Only configs with an empty description produce entries; those with a description
                // are skipped.
                if (!string.IsNullOrEmpty(config.Description))
                {
                    continue;
                }
                StringBuilder builder = new StringBuilder();

                builder.AppendLine(StringResolver.ResolveString(194222472));
                builder.AppendLine(StringResolver.ResolveString(194222467) + config.Name);
                if (ReflectionHelper.IsCollection(config.Owner.GetRuntimeType()))
                {
                    builder.AppendLine(StringResolver.ResolveString(194222518));
                }
                if (config.Items.Any(item => ReflectionHelper.IsCollection(item.ValueType.GetRuntimeType())))
                {
                    builder.AppendLine(StringResolver.ResolveString(194222393));
                }
                builder.AppendLine(StringResolver.ResolveString(194222268));
                string name = ReflectionHelper.ToIdentifier(config.Name, false);
                string members = string.Join(StringResolver.ResolveString(194129394), from EntityProperty item in config.Items
                              select ReflectionHelper.ToIdentifier(item.PropertyName, false) + StringResolver.ResolveString(194122593) + ReflectionHelper.GetTypeInfo(item.ValueType, MemberKinds.None).GetDisplayName());
                // Required configs and optional ones end their member lists differently; optional
                // ones also name the owner's nullable type.
                if (config.IsRequired)
                {
                    builder.AppendLine(StringResolver.ResolveString(194215973) + name + StringResolver.ResolveString(194152007) + members + StringResolver.ResolveString(194216909));
                } else
                {
                    builder.AppendLine(StringResolver.ResolveString(194215973) + name + StringResolver.ResolveString(194152007) + members + StringResolver.ResolveString(194216956) + ReflectionHelper.GetTypeInfo(config.Owner.GetRuntimeType(), MemberKinds.Nullable).GetDisplayName() + StringResolver.ResolveString(194216942));
                }
                source.Add(builder.ToString());
            }
            return source;
        }
    }


/// <summary>
/// Thread-safe pool: the queue is only touched under its own lock, while new objects are built
/// outside the lock.
/// </summary>
internal sealed class ObjectPool<T> : IValueHolder where T : class, IModelEntity<T>, new()
	{
		private Queue<T> queue = new Queue<T>();

		/// <summary>
		/// The constructor call is compiled once per T into a delegate and shared by all pools of
		/// that T.
		/// </summary>
		private static readonly Func<T> factory = Expression.Lambda<Func<T>>(Expression.New(typeof(T))).Compile();

		public object GetValue()
		{
			lock (queue)
			{
				if (queue.Count > 0)
				{
					return queue.Dequeue();
				}
			}
			// Runs when the queue is empty, so GetValue never returns null from an empty pool.
			return factory();
		}

		/// <summary>
		/// A value that is not a T is queued as null and later handed out by GetValue as null.
		/// </summary>
		public void SetValue(object o)
		{
			lock (queue)
			{
				queue.Enqueue(o as T);
			}
		}
	}

public sealed class GeometryCollection
{
    private System.Collections.Generic.List<IfcFileItem> parts;

    public System.Collections.Generic.List<IfcFileItem> Parts
    {
        get
        {
            return this.parts;
        }
        set
        {
            this.parts = value;
        }
    }
}

internal sealed class PolygonGeometry : GeometryBase
{
    private List<List<double[]>> coordinates;

    public PolygonGeometry(List<List<double[]>> coordinates)
    {
        GeometryType = StringResolver.ResolveString(194207538);
        this.Coordinates = coordinates;
    }

    [JsonProperty("coordinates")]
    public List<List<double[]>> Coordinates
    {
        get { return this.coordinates; }
        set { this.coordinates = value; }
    }
}

/// <summary>
/// Binary min-heap keyed on GetWeight, stored 1-based in logic but 0-based in the list: heap
/// position i lives at items[i - 1]. Each edge's priority field holds its current list index, so
/// DecreaseKey can find it without a search.
/// </summary>
internal sealed class IndexedMinHeap
{
    private int count;
    private List<GraphEdge> items = new List<GraphEdge>();

    public IndexedMinHeap()
    {
        count = 0;
    }

    /// <summary>
    /// Capacity is reset to 10 so a large earlier run does not keep its backing array alive.
    /// </summary>
    public void Clear()
    {
        count = 0;
        items.Clear();
        items.Capacity = 10;
    }

    /// <summary>
    /// Appends without sifting up, so the heap order holds only after Heapify is called; Insert
    /// alone leaves an unordered list whose priorities are just insertion indexes.
    /// </summary>
    public void Insert(GraphEdge c)
    {
        items.Add(c);
        c.SetPriority(count);
        count++;
    }

    /// <summary>
    /// Throws on an empty heap, since items[0] does not exist. The last element moves to the root
    /// and sinks; with one element left before the call, count becomes 0 and no sift is needed.
    /// </summary>
    public GraphEdge ExtractMin()
    {
        GraphEdge z = items[0];
        items[0] = items[count - 1];
        items[0].SetPriority(0);
        items.RemoveAt(count - 1);
        count--;
        if (count != 0)
        {
            HeapifyDown(1);
        }
        return z;
    }

    /// <summary>
    /// Handles a changed weight in either direction: if the edge is now lighter than its parent it
    /// bubbles up, otherwise it sinks. The stored priority is a 0-based index, so one is added to
    /// get the heap position.
    /// </summary>
    public void DecreaseKey(GraphEdge c)
    {
        int x = c.GetPriority() + 1;
        int x2 = IndexOfParent(x);
        // Position 1 is the root and has no parent; IndexOfParent(1) is 0, which would read
        // items[-1].
        if (x != 1 && items[x2 - 1].GetWeight() > items[x - 1].GetWeight())
        {
            while (true)
            {
                GraphEdge z = items[x2 - 1];
                items[x2 - 1] = items[x - 1];
                items[x - 1] = z;
                items[x2 - 1].SetPriority(x2 - 1);
                items[x - 1].SetPriority(x - 1);
                // Reaching the root ends the climb before the next parent lookup, which would
                // again compute position 0.
                if (x2 == 1)
                {
                    break;
                }
                x = x2;
                x2 = this.IndexOfParent(x);
                if (items[x2 - 1].GetWeight() <= items[x - 1].GetWeight())
                {
                    return;
                }
            }
        }
        else
        {
            HeapifyDown(x);
        }
    }

    /// <summary>
    /// Bottom-up build: positions above count / 2 are leaves, so sifting starts at the last parent
    /// and moves toward the root. With 7 items it sifts positions 3, 2 and 1.
    /// </summary>
    public void Heapify()
    {
        for (var i = count / 2; i >= 1; i--)
        {
            HeapifyDown(i);
        }

        // A full collection is forced only after building a heap of more than 100000 edges.
        if (count > 100000)
        {
            GC.Collect();
        }
    }

    public void Verify()
    {
        CheckSubTreeValidity(1);
        return;
    }

    public bool IsEmpty()
    {
        return count < 1;
    }

    /// <summary>
    /// Checks recursively that each stored priority matches its 0-based index and that no child
    /// weighs less than its parent; the first breach throws. Recursion depth follows tree height,
    /// about log2 of count.
    /// </summary>
    private void CheckSubTreeValidity(int i)
    {
        if (items[i - 1].GetPriority() != i - 1)
        {
            throw new Exception(StringResolver.ResolveString(194213338));
        }
        int x = IndexOfLeftChild(i);
        int x2 = IndexOfRightChild(i);
        if (x <= count)
        {
            if (items[x - 1].GetWeight() < items[i - 1].GetWeight())
            {
                throw new Exception(StringResolver.ResolveString(194213338));
            }
            CheckSubTreeValidity(x);
        }
        if (x2 <= count)
        {
            if (items[x2 - 1].GetWeight() < items[i - 1].GetWeight())
            {
                throw new Exception(StringResolver.ResolveString(194213338));
            }
            CheckSubTreeValidity(x2);
        }
    }

    private int IndexOfParent(int i)
    {
        return i / 2;
    }

    private int IndexOfLeftChild(int i)
    {
        return 2 * i;
    }

    private int IndexOfRightChild(int i)
    {
        return 2 * i + 1;
    }

    /// <summary>
    /// Swaps position i with its lighter child until neither child is lighter. Ties stay put
    /// because the comparisons are strict, and both swapped edges get their priorities rewritten to
    /// their new indexes.
    /// </summary>
    private void HeapifyDown(int i)
    {
        while (true)
        {
            int x = IndexOfLeftChild(i);
            int x2 = IndexOfRightChild(i);
            int x3 = i;
            // A child position is valid only up to count, so positions past the end are never
            // read.
            if (x <= count && items[x - 1].GetWeight() < items[i - 1].GetWeight())
            {
                x3 = x;
            }
            if (x2 <= count && items[x2 - 1].GetWeight() < items[x3 - 1].GetWeight())
            {
                x3 = x2;
            }
            if (x3 == i)
            {
                break;
            }
            GraphEdge z = items[i - 1];
            items[i - 1] = items[x3 - 1];
            items[x3 - 1] = z;
            items[i - 1].SetPriority(i - 1);
            items[x3 - 1].SetPriority(x3 - 1);
            i = x3;
        }
    }
}
