/*
 * Walks a Navisworks model tree and reads each visible item's properties into ElementInfo records.
 * It groups the item's triangles or points into MeshBuilder instances, keyed by a colour-and-alpha
 * string, so items of the same colour share one mesh. Export and BuildVertices both start with
 * TraverseItem. Export then adds a root element if none was collected and calls WriteOutput, which
 * waits for queued collector builds, queues mesh builds, writes the geometry archive and derives
 * two viewpoint strings from the vertices after near-duplicates are merged. The class, category
 * and unit id dictionaries are filled as a side effect of reading properties, and WriteMetadata
 * later writes them as lookup tables; ExportToFolder runs it on a thread-pool thread and blocks on
 * a ManualResetEvent. WriteGeometryFile is a separate pass over searched items that writes
 * heights, floor footprints, areas and selected properties to an XML file. All collected state
 * stays on the instance across calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Interop.ComApi;
using ComApiBridge = Autodesk.Navisworks.Api.ComApi.ComApiBridge;

public sealed partial class NavisworksExporter
{
    /// <summary>
    /// Unit tag attached to numeric properties. WriteMetadata writes each registered member by its
    /// ToString name into the units table, so renaming a member changes the output.
    /// </summary>
    public enum DisplayUnit
    {
        /// <summary>
        /// Default for PropertyEntry.Units, so every property that is not a length, area or volume
        /// carries it. It is still registered in unitIds like any other unit.
        /// </summary>
        None,
        DUT_METERS,
        DUT_CENTIMETERS,
        DUT_MILLIMETERS,
        DUT_DECIMAL_FEET,
        DUT_DECIMAL_INCHES,
        DUT_SQUARE_FEET,
        DUT_SQUARE_METERS,
        DUT_CUBIC_FEET,
        DUT_CUBIC_METERS,
        DUT_PERCENTAGE,
        DUT_SQUARE_INCHES,
        DUT_SQUARE_CENTIMETERS,
        DUT_SQUARE_MILLIMETERS,
        DUT_CUBIC_INCHES,
        DUT_CUBIC_CENTIMETERS,
        DUT_CUBIC_MILLIMETERS
    }
    /// <summary>
    /// One property value already converted to text, with its kind, unit and category display name.
    /// A null Value means the property is dropped rather than stored.
    /// </summary>
    public struct PropertyEntry
    {
        public DataType Kind;
        public DisplayUnit Units;
        public string Category;
        public string Name;
        public string Value;

        /// <summary>
        /// WriteMetadata emits every member with its integer value as the first lookup table, and
        /// each property row stores (int)Kind. Reordering members therefore changes the codes in
        /// the output.
        /// </summary>
        public enum DataType
        {
            None,
            Integer,
            Double,
            String,
            Boolean
        }
    }
    /// <summary>
    /// One exported element, keyed in Elements by ElementGuid. Its property list and class name
    /// come from ReadElementInfo, or from CreateRootElement for the synthetic root.
    /// </summary>
    public sealed class ElementInfo
    {
        /// <summary>
        /// Set to the item's InstanceHashCode. WriteMetadata writes it as the id only when
        /// ElementGuid is Guid.Empty.
        /// </summary>
        public int FallbackHash;
        public string DisplayName;
        /// <summary>
        /// Assigned only by GetElementIndex when the element is first registered, starting at 1.
        /// The root element built by CreateRootElement keeps 0.
        /// </summary>
        public int Index;
        public Guid ElementGuid;
        /// <summary>
        /// Starts empty so that ReadElementInfo and CreateRootElement can tell whether a class
        /// property supplied a value. Whatever ends up here must be a key of classIds, because
        /// WriteMetadata indexes that dictionary with it.
        /// </summary>
        public string ClassName = string.Empty;
        public List<PropertyEntry> Properties = new List<PropertyEntry>();
    }
    /// <summary>
    /// Integer grid cell used by AddDistinct. As a struct of three ints it compares by value, so
    /// the HashSet treats two vertices in the same cell as equal.
    /// </summary>
    private struct QuantizedVertex
    {
        public int X;
        public int Y;
        public int Z;
    }

    /// <summary>
    /// Accumulated in WriteGeometry from each builder's TriangleCount, adding to whatever earlier
    /// runs left.
    /// </summary>
    public int TotalTriangles;
    /// <summary>
    /// Set by Export after the root element may have been added, so it counts that element too.
    /// </summary>
    public int ElementCount;
    public int LastCount;
    /// <summary>
    /// Incremented once per item with geometry in WriteGeometryFile, whether or not that item had
    /// triangles.
    /// </summary>
    public int ProcessedItems;

    /// <summary>
    /// Becomes true once any fragment reports vertex properties and never turns false again.
    /// CollectVertices then reads a colour for every vertex of every stored collector.
    /// </summary>
    private bool hasVertexColors;

    /// <summary>
    /// Chooses which primitives TraverseItem keeps (points only, or everything except points) and
    /// whether collector builds are queued during traversal.
    /// </summary>
    public RenderMode Mode;

    /// <summary>
    /// One builder per colour string built in TraverseItem. Items with equal RGB and transparency
    /// after 0–255 truncation therefore land in the same mesh.
    /// </summary>
    private Dictionary<string, MeshBuilder> meshBuilders = new Dictionary<string, MeshBuilder>();

    /// <summary>
    /// Each id map gives a new key the current count as its value, so ids are 0-based in order of
    /// first sight. The maps are only added to, never updated.
    /// </summary>
    private Dictionary<string, int> classIds = new Dictionary<string, int>();
    private Dictionary<string, int> categoryIds = new Dictionary<string, int>();
    private Dictionary<DisplayUnit, int> unitIds = new Dictionary<DisplayUnit, int>();

    /// <summary>
    /// Filled lazily by GetElementIndex when geometry is first attributed to an element, and by
    /// CreateRootElement when nothing else was added.
    /// </summary>
    public Dictionary<Guid, ElementInfo> Elements = new Dictionary<Guid, ElementInfo>();

    /// <summary>
    /// Runs collector.Build during traversal in Geometry mode and builder.BuildMesh in WriteOutput.
    /// WriteOutput waits for it to go idle between those two phases.
    /// </summary>
    private WorkPool workPool = new WorkPool(false, int.MaxValue);

    /// <summary>
    /// Set by WriteMetadata after the file is saved, or by ExportToFolder's worker when
    /// WriteMetadata throws. ExportToFolder blocks on it.
    /// </summary>
    private ManualResetEvent metadataWritten = new ManualResetEvent(false);

    /// <summary>
    /// Sums PrimitiveCount over the item and its non-hidden descendants in the Geometry category.
    /// Only nodes whose primitives are points are counted: two point nodes with 1000 and 500
    /// primitives give 1500, and a triangle node adds nothing.
    /// </summary>
    public static long CountPrimitives(ModelItem item)
    {
        Search search = new Search();
        search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden)
            .EqualValue(VariantData.FromBoolean(false)));
        // Requiring the Geometry category limits the search to nodes that carry geometry, so the
        // HasGeometry check below is a second guard.
        search.SearchConditions.Add(SearchCondition.HasCategoryByName(PropertyCategoryNames.Geometry));

        ModelItemCollection selection = new ModelItemCollection();
        {
            selection.Add(item);
            // The search runs on a copy of this one-item selection, and DescendantsAndSelf
            // includes the item itself as well as everything below it.
            search.Selection.CopyFrom(selection);
            search.Locations = SearchLocations.DescendantsAndSelf;
            ModelItemCollection found = search.FindAll(Autodesk.Navisworks.Api.Application.ActiveDocument, false);

            long count = 0;
            foreach (ModelItem node in found)
            {
                if (node.HasGeometry && node.Geometry.PrimitiveTypes == PrimitiveTypes.Points)
                    count += node.Geometry.PrimitiveCount;
            }
            return count;
        }
    }
    /// <summary>
    /// Returns true as soon as the item or any non-hidden descendant has the named geometry
    /// property set to true. FindFirst stops at the first hit instead of collecting the whole
    /// subtree.
    /// </summary>
    public static bool HasVisibleGeometry(ModelItem item)
    {
        Search search = new Search();
        search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden)
            .EqualValue(VariantData.FromBoolean(false)));
        search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Geometry, ResourceStringCache.GetString(-1250914871))
            .EqualValue(VariantData.FromBoolean(true)));

        ModelItemCollection selection = new ModelItemCollection();
        {
            selection.Add(item);
            search.Selection.CopyFrom(selection);
            search.Locations = SearchLocations.DescendantsAndSelf;
            if (search.FindFirst(Autodesk.Navisworks.Api.Application.ActiveDocument, false) != null)
                return true;
        }
        return false;
    }
    /// <summary>
    /// Thin wrapper that turns FindGeometryItem's result into a boolean.
    /// </summary>
    public static bool HasGeometryNode(ModelItem item)
    {
        if (FindGeometryItem(item) != null)
            return true;

        return false;
    }
    /// <summary>
    /// Same search shape as HasVisibleGeometry but on a different geometry property. It returns the
    /// first matching item in the subtree, or null when none matches.
    /// </summary>
    public static ModelItem FindGeometryItem(ModelItem item)
    {
        Search search = new Search();
        search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden)
            .EqualValue(VariantData.FromBoolean(false)));
        search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Geometry, ResourceStringCache.GetString(-1250914835))
            .EqualValue(VariantData.FromBoolean(true)));

        ModelItemCollection selection = new ModelItemCollection();
        {
            selection.Add(item);
            search.Selection.CopyFrom(selection);
            search.Locations = SearchLocations.DescendantsAndSelf;
            ModelItem found = search.FindFirst(Autodesk.Navisworks.Api.Application.ActiveDocument, false);
            return found;
        }
    }


    /// <summary>
    /// The order of calls is required. Traversal fills Elements and the mesh builders;
    /// CreateRootElement only acts when traversal registered no element; ElementCount is read
    /// before writing; and WriteOutput consumes the builders. The origin is used both as the
    /// placement origin and, scaled by precision, as the offset of the top-down viewpoint.
    /// </summary>
    public void Export(Model model, string path, out string modelViewpointAxonometric, out string modelViewpointTopDown, Vector32 origin, double precision, double distance, ConversionFormat format)
    {
        // Passing null info means geometry reached before any item with a guid is attributed to
        // element index 1 by GetElementIndex.
        this.TraverseItem(model.RootItem, precision, distance, format, null);
        this.CreateRootElement(model);

        ElementCount = this.Elements.Count;
        this.WriteOutput(path, precision, origin, out modelViewpointAxonometric, out modelViewpointTopDown);
    }
    /// <summary>
    /// Same traversal with distance fixed at 1, so DropActive becomes 1/precision. No files are
    /// written, and the raw collector vertices are returned directly.
    /// </summary>
    public List<ImportedModel> BuildVertices(Model model, double precision, ConversionFormat format)
    {
        this.TraverseItem(model.RootItem, precision, 1d, format, null);
        return CollectVertices(precision);
    }
    /// <summary>
    /// Depth-first recursion. A hidden item skips its whole subtree. Each item passes down the
    /// ElementInfo of the nearest ancestor or self that has a guid, so geometry on unnamed children
    /// is attributed to that element.
    /// </summary>
    public void TraverseItem(ModelItem pItem, double precision, double distance, ConversionFormat format, ElementInfo info)
    {
        if (!pItem.IsHidden)
        {
            Guid instanceGuid = pItem.InstanceGuid;
            // A new ElementInfo is read for every item with a guid, even if that guid is already
            // in Elements. GetElementIndex later keeps the existing entry and ignores the new one.
            if (!instanceGuid.Equals(Guid.Empty))
                info = this.ReadElementInfo(pItem);

            // The format is taken from the extension of the item's display name, and only when it
            // is recognised. Because it is passed to the recursive calls, it applies to this whole
            // subtree until a deeper model overrides it.
            if (pItem.HasModel)
            {
                ConversionFormat detected = FormatResolver.FromExtension(Path.GetExtension(pItem.DisplayName));
                if (detected != ConversionFormat.Unknown)
                    format = detected;
            }

            ModelGeometry iGeom = pItem.Geometry;
            if (iGeom != null)
            {
                bool FlipPolarity = false;
                MeshBuilder currentMesh = null;
                // Navisworks colour components are in the range 0 to 1. They are scaled to 0–255
                // below for the key and in WriteGeometry for the style.
                Vector32 color = new Vector32(iGeom.ActiveColor.R, iGeom.ActiveColor.G, iGeom.ActiveColor.B);
                // A colour at 20% brightness, stored as the builder's MinCorner and later written
                // as the secondary colour.
                Vector32 darkColor = color * 0.2;
                double transparency = iGeom.ActiveTransparency;
                string hexFormat = ResourceStringCache.GetString(-1250908892);
                // The cast truncates: a component of 0.5 gives 127, not 128.
                int channel = (int)(color.X * 255d);
                string red = channel.ToString(hexFormat);
                channel = (int)(color.Y * 255d);
                string green = channel.ToString(hexFormat);
                channel = (int)(color.Z * 255d);
                string blue = channel.ToString(hexFormat);
                // Alpha is the opacity: transparency 0.25 gives 255 − 63.75 = 191.25, truncated to
                // 191.
                channel = (int)(255d - transparency * 255d);
                // The four channel strings are joined in R, G, B, alpha order. Two items share a
                // builder exactly when this string matches.
                string diffuse = red + green + blue + channel.ToString(hexFormat);

                // A builder is created on first sight of a key. Transparency is parked in
                // Tolerance, the colour in MaxCorner and the dark colour in MinCorner;
                // WriteGeometry reads them back as line width, primary and secondary colour.
                if (meshBuilders.ContainsKey(diffuse))
                    currentMesh = meshBuilders[diffuse];
                else
                {
                    currentMesh = new MeshBuilder();
                    currentMesh.ModelName = diffuse;
                    currentMesh.ModelKey = diffuse;
                    currentMesh.Tolerance = transparency;
                    currentMesh.MaxCorner = color;
                    currentMesh.MinCorner = darkColor;
                    meshBuilders.Add(diffuse, currentMesh);
                }

                // PendingEntries is keyed by InstanceHashCode. The first item with a given hash
                // collects primitives. A later item with the same hash takes the else branch below
                // and only adds another InstanceRecord, so shared geometry is stored once with
                // several transforms.
                if (!currentMesh.PendingEntries.ContainsKey(pItem.InstanceHashCode))
                {
                    // Lines are always skipped, empty geometry is skipped, PointCloud mode skips
                    // everything but points, and Geometry mode skips points.
                    bool isPoints = iGeom.PrimitiveTypes == PrimitiveTypes.Points;
                    bool skipNonPoints = Mode == RenderMode.PointCloud && !isPoints;
                    bool skipPoints = Mode == RenderMode.Geometry & isPoints;
                    if (currentMesh != null && iGeom.PrimitiveTypes != PrimitiveTypes.Lines && iGeom.PrimitiveCount > 0 && !skipNonPoints && !skipPoints)
                    {
                        PrimitiveCollector collector = new PrimitiveCollector();
                        collector.Mode = Mode;
                        collector.IsSolid = iGeom.IsSolid;
                        // Both values derive from distance over precision: distance 1 with
                        // precision 0.001 gives DropActive 1000 and DropInverse 0.001.
                        collector.DropActive = distance / precision;
                        collector.DropInverse = 1d / (distance / precision);
                        collector.Precision = precision;

                        // The COM path lists every fragment of the item's geometry, which can
                        // include fragments reached through other paths. The comparison below
                        // keeps only the fragments whose own path equals this item's path.
                        InwOaPath path = ComApiBridge.ToInwOaPath(pItem);
                        foreach (InwOaFragment3 fragment in path.Fragments())
                        {
                            Array pathArray = ((Array)fragment.path.ArrayData);
                            Array presentationArray = ((Array)path.ArrayData);
                            bool isValid = true;
                            // Length and both bounds must match before the element-wise comparison
                            // runs; any mismatch rejects the fragment without comparing values.
                            if (pathArray.GetLength(0) == presentationArray.GetLength(0)
                                && pathArray.GetLowerBound(0) == presentationArray.GetLowerBound(0)
                                && pathArray.GetUpperBound(0) == presentationArray.GetUpperBound(0))
                            {
                                // Check if the branches match
                                for (int i = pathArray.GetLowerBound(0); i <= pathArray.GetLength(0); i++)
                                {
                                    int pathIter = (int)pathArray.GetValue(i);
                                    int presentationIter = (int)presentationArray.GetValue(i);
                                    if (pathIter != presentationIter)
                                    {
                                        isValid = false;
                                        break;
                                    }
                                }
                            }
                            else
                                isValid = false;

                            // Check if the fragment rests on the path being processed.
                            if (isValid)
                            {
                                try
                                {
                                    // Checked on every accepted fragment, so one fragment with
                                    // vertex properties switches on colour reading for the whole
                                    // export.
                                    hasVertexColors = hasVertexColors || fragment.VertexProps != 0;
                                    // The matrix is set before GenerateSimplePrimitives so that
                                    // the collector holds this fragment's local-to-world matrix
                                    // while receiving the fragment's primitives.
                                    collector.SetLocalToWorld(fragment.GetLocalToWorldMatrix());
                                    fragment.GenerateSimplePrimitives(nwEVertexProperty.eNORMAL | nwEVertexProperty.eCOLOR, collector);
                                }
                                catch (Exception e)
                                {
                                    // A failure in one fragment is logged, and the loop goes on to
                                    // the next fragment with whatever the collector already holds.
                                    Logger.Error(ResourceStringCache.GetString(-1250915324), e);
                                }
                            }

                            // Split the collected points once there are more than 50M of them.
                            if (Mode == RenderMode.PointCloud && collector.Vertices.Count > 50000000)
                            {
                                // In PointCloud mode a collector with more than 50,000,000
                                // vertices is stored under its vertex count as the key and
                                // replaced. The replacement gets only Mode set here, and it is the
                                // one stored under the instance hash after the loop.
                                currentMesh.PendingEntries.Add(collector.Vertices.Count, new SourceContext(collector));
                                collector = new PrimitiveCollector();
                                collector.Mode = Mode;
                            }
                        }

                        // After all fragments, the final collector is stored under the item's
                        // instance hash, together with the first instance record.
                        Transform3D iTransform = pItem.Geometry.ActiveTransform;
                        {
                            Matrix42 mTransform = ToMatrix(iTransform);
                            collector.SetTransform(mTransform);

                            // Update flip polarity?
                            if (iTransform.Linear.Determinant() < 0d)
                                FlipPolarity = true;

                            // Registers the element in Elements on first use, so only elements
                            // that actually own geometry get an index.
                            int iKey = this.GetElementIndex(info);
                            // The entry is added first so that the next line can look it up and
                            // append the first instance record.
                            currentMesh.PendingEntries.Add(pItem.InstanceHashCode, new SourceContext(collector));
                            currentMesh.PendingEntries[pItem.InstanceHashCode].Items.Add(new InstanceRecord(mTransform, FlipPolarity, iKey));

                            // Set on the collector after it was stored, which is still seen by the
                            // stored entry because both names refer to the same object; it is also
                            // set before the build is queued.
                            if (format == ConversionFormat.Dwg)
                                collector.IsFlat = true;
                            // In Geometry mode the build starts on the pool right away.
                            // WriteOutput waits for the pool to go idle before mesh building
                            // relies on these results.
                            if (Mode == RenderMode.Geometry)
                                workPool.Enqueue(new WaitCallback(state => collector.Build()));
                        }
                    }
                }
                else if (pItem.Geometry.PrimitiveCount > 0)
                {
                    // Repeat occurrence of an already collected instance: no primitives are read,
                    // only this item's transform and element index are appended.
                    int iKey = this.GetElementIndex(info);
                    Transform3D iTransform = pItem.Geometry.ActiveTransform;
                    Matrix42 mTransform = ToMatrix(iTransform);

                    // Update flip polarity?
                    if (iTransform.Linear.Determinant() < 0d)
                        FlipPolarity = true;

                    // Export this sub-component also.
                    currentMesh.PendingEntries[pItem.InstanceHashCode].Items.Add(new InstanceRecord(mTransform, FlipPolarity, iKey));
                }
            }

            // Children receive the current info, so an element's properties apply to all
            // descendants until one with its own guid appears.
            foreach (ModelItem pChild in pItem.Children)
                this.TraverseItem(pChild, precision, distance, format, info);
        }
    }

    /// <summary>
    /// Copies the 3×3 linear part row by row into M11–M33, puts the translation in the fourth row
    /// and sets the last column to 0, 0, 0, 1, as in row-vector affine matrices.
    /// </summary>
    private Matrix42 ToMatrix(Transform3D transform)
    {
        Matrix42 mTransform = Matrix42.CreateIdentity();
        {
            mTransform.M11 = transform.Linear.Get(0, 0);
            mTransform.M12 = transform.Linear.Get(0, 1);
            mTransform.M13 = transform.Linear.Get(0, 2);
            mTransform.M14 = 0d;

            mTransform.M21 = transform.Linear.Get(1, 0);
            mTransform.M22 = transform.Linear.Get(1, 1);
            mTransform.M23 = transform.Linear.Get(1, 2);
            mTransform.M24 = 0d;

            mTransform.M31 = transform.Linear.Get(2, 0);
            mTransform.M32 = transform.Linear.Get(2, 1);
            mTransform.M33 = transform.Linear.Get(2, 2);
            mTransform.M34 = 0d;

            mTransform.M41 = transform.Translation.X;
            mTransform.M42 = transform.Translation.Y;
            mTransform.M43 = transform.Translation.Z;
            mTransform.M44 = 1d;
        }
        return mTransform;
    }
    /// <summary>
    /// Adds a single element for the model file only when traversal registered no element at all.
    /// </summary>
    private void CreateRootElement(Model model)
    {
        // Check if this was already defined - in which case we skip doing it again.
        if (Elements.Count == 0)
        {
            using (MD5 md5 = MD5.Create())
            {
                // The MD5 of the file name is 16 bytes, exactly what the Guid constructor needs.
                // The same file name always produces the same guid, whatever folder the file is
                // in.
                byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(Path.GetFileName(model.FileName)));
                Guid guid = new Guid(hash);
                ElementInfo obj = new ElementInfo();
                obj.ElementGuid = guid;
                obj.DisplayName = Path.GetFileName(model.FileName);

                // A fresh ElementInfo always has an empty ClassName, so the root item's class
                // display name is always used here.
                if (string.IsNullOrEmpty(obj.ClassName))
                    obj.ClassName = model.RootItem.ClassDisplayName;

                // The class must be registered because WriteMetadata looks up classIds for every
                // element.
                if (!this.classIds.ContainsKey(obj.ClassName))
                    this.classIds[obj.ClassName] = this.classIds.Count;

                this.Elements.Add(guid, obj);
            }
        }
    }

    /// <summary>
    /// Returns the 1-based index of the element. Null info gives 1, the same value the first
    /// registered element receives. A known guid returns the stored Index. A new one is added with
    /// Index = Count + 1, which equals Count after the add: with 3 elements present, the new one
    /// gets 4.
    /// </summary>
    private int GetElementIndex(ElementInfo info)
    {
        int kCategory = 1;
        if (info != null)
        {
            if (Elements.ContainsKey(info.ElementGuid))
                kCategory = Elements[info.ElementGuid].Index;
            else
            {
                info.Index = Elements.Count + 1;
                Elements.Add(info.ElementGuid, info);
                kCategory = Elements.Count;
            }
        }
        return kCategory;
    }

    /// <summary>
    /// Walks up the parents until an item that owns a model is found, and returns that model's
    /// guid.
    /// </summary>
    public Guid GetModelGuid(ModelItem item)
    {
        if (item.HasModel)
            return item.Model.Guid;

        return GetModelGuid(item.Parent);
    }

    /// <summary>
    /// Builds an ElementInfo from the item's allowed property categories. As a side effect it
    /// registers every unit, category and class seen in the id maps, even if the element is never
    /// added to Elements.
    /// </summary>
    public ElementInfo ReadElementInfo(ModelItem pItem)
    {
        ElementInfo obj = new ElementInfo();
        obj.FallbackHash = pItem.InstanceHashCode;
        obj.ElementGuid = pItem.InstanceGuid;
        obj.DisplayName = pItem.DisplayName;

        foreach (PropertyCategory kCategory in pItem.PropertyCategories)
        {
            // A category is kept only when its internal name equals one of the listed names or
            // starts with the listed prefix; every other category is skipped.
            if (kCategory.Name != ResourceStringCache.GetString(-1250915278)
                && !(kCategory.Name == ResourceStringCache.GetString(-1250904097) ||
                kCategory.Name == ResourceStringCache.GetString(-1250915251) ||
                kCategory.Name.StartsWith(ResourceStringCache.GetString(-1250915221)) ||
                kCategory.Name == ResourceStringCache.GetString(-1250915215) ||
                kCategory.Name == ResourceStringCache.GetString(-1250915176) ||
                kCategory.Name == ResourceStringCache.GetString(-1250915156) ||
                kCategory.Name == ResourceStringCache.GetString(-1250915145) ||
                kCategory.Name == ResourceStringCache.GetString(-1250915120) ||
                kCategory.Name == ResourceStringCache.GetString(-1250915078) ||
                kCategory.Name == ResourceStringCache.GetString(-1250915575)))
                continue;

            // Properties of this one category get the category's display name plus a separator in
            // front of their names, so they stay distinct from properties of the same name
            // elsewhere.
            string kPrefix = string.Empty;
            if (kCategory.Name == ResourceStringCache.GetString(-1250915215))
                kPrefix = kCategory.DisplayName + ResourceStringCache.GetString(-1250842185);

            foreach (DataProperty kProperty in kCategory.Properties)
            {
                // Any exception while reading one property skips only that property; the rest of
                // the category is still read.
                try
                {
                    // Within the prefixed category, only properties whose internal name starts
                    // with the prefix are kept, minus two specific names.
                    if (kCategory.Name == ResourceStringCache.GetString(-1250915215))
                    {
                        if (!kProperty.Name.StartsWith(ResourceStringCache.GetString(-1250915221)) || kProperty.Name == ResourceStringCache.GetString(-1250915541) || kProperty.Name == ResourceStringCache.GetString(-1250915506))
                            continue;
                    }

                    // In this category, properties whose names start with either of two prefixes
                    // are dropped.
                    if (kCategory.Name == ResourceStringCache.GetString(-1250915078))
                    {
                        if (kProperty.Name.StartsWith(ResourceStringCache.GetString(-1250915475)) || kProperty.Name.StartsWith(ResourceStringCache.GetString(-1250915453)))
                            continue;
                    }

                    // Units is left at its default, None, unless one of the length, area or volume
                    // cases sets it.
                    PropertyEntry iProp = new PropertyEntry()
                    {
                        Name = kPrefix + kProperty.DisplayName,
                        Value = null,
                        Kind = PropertyEntry.DataType.None,
                        Category = kCategory.DisplayName
                    };
                    // Each variant type becomes text. Doubles are rounded to three decimals in
                    // invariant culture, so 2.34567 becomes "2.346". Types without a case leave
                    // Value null, and the property is later dropped.
                    switch (kProperty.Value.DataType)
                    {
                        case VariantDataType.Boolean:
                            {
                                // Two named boolean properties are excluded by leaving Value null.
                                // Others become "True" or "False".
                                if (kProperty.Name != ResourceStringCache.GetString(-1250915423) && kProperty.Name != ResourceStringCache.GetString(-1250915382))
                                {
                                    iProp.Kind = PropertyEntry.DataType.Boolean;
                                    iProp.Value = kProperty.Value.ToBoolean().ToString();
                                }
                                break;
                            }
                        case VariantDataType.DisplayString:
                            {
                                // Three named string properties are excluded by leaving Value
                                // null.
                                if (kProperty.Name != ResourceStringCache.GetString(-1250915363) && kProperty.Name != ResourceStringCache.GetString(-1250915342) && kProperty.Name != ResourceStringCache.GetString(-1250915839))
                                {
                                    iProp.Kind = PropertyEntry.DataType.String;
                                    iProp.Value = kProperty.Value.ToDisplayString();
                                }
                                break;
                            }
                        case VariantDataType.IdentifierString:
                            {
                                iProp.Kind = PropertyEntry.DataType.String;
                                iProp.Value = kProperty.Value.ToIdentifierString();
                                break;
                            }
                        case VariantDataType.Int32:
                            {
                                iProp.Kind = PropertyEntry.DataType.Integer;
                                iProp.Value = kProperty.Value.ToInt32().ToString();
                                break;
                            }
                        case VariantDataType.Double:
                            {
                                iProp.Kind = PropertyEntry.DataType.Double;
                                iProp.Value = Math.Round(kProperty.Value.ToAnyDouble(), 3).ToString(CultureInfo.InvariantCulture);
                                break;
                            }
                        // Angles share the area branch, and ToDisplayUnit has no case for angles,
                        // so they get None. The unit comes from the document's unit setting, not
                        // from the property itself.
                        case VariantDataType.DoubleAngle:
                        case VariantDataType.DoubleArea:
                            {
                                iProp.Kind = PropertyEntry.DataType.Double;
                                iProp.Value = Math.Round(kProperty.Value.ToAnyDouble(), 3).ToString(CultureInfo.InvariantCulture);
                                iProp.Units = ToDisplayUnit(kProperty.Value.DataType, Autodesk.Navisworks.Api.Application.ActiveDocument.Units);
                                break;
                            }
                        case VariantDataType.DoubleLength:
                            {
                                iProp.Kind = PropertyEntry.DataType.Double;
                                iProp.Value = Math.Round(kProperty.Value.ToAnyDouble(), 3).ToString(CultureInfo.InvariantCulture);
                                iProp.Units = ToDisplayUnit(kProperty.Value.DataType, Autodesk.Navisworks.Api.Application.ActiveDocument.Units);
                                break;
                            }
                        case VariantDataType.DoubleVolume:
                            {
                                iProp.Kind = PropertyEntry.DataType.Double;
                                iProp.Value = Math.Round(kProperty.Value.ToAnyDouble(), 3).ToString(CultureInfo.InvariantCulture);
                                iProp.Units = ToDisplayUnit(kProperty.Value.DataType, Autodesk.Navisworks.Api.Application.ActiveDocument.Units);
                                break;
                            }
                        // DateTime.ToString uses the current culture, so this text depends on the
                        // machine running the export.
                        case VariantDataType.DateTime:
                            {
                                iProp.Kind = PropertyEntry.DataType.String;
                                iProp.Value = kProperty.Value.ToDateTime().ToString();
                                break;
                            }
                        default:
                            break;
                    }
                    // The display name, including any category prefix, is compared here, and a
                    // match sets the element's class from the property's value.
                    if (iProp.Name == ResourceStringCache.GetString(-1250915795))
                        obj.ClassName = iProp.Value;
                    // The unit is registered even when Value is null and the property is dropped,
                    // so None enters the units table on the first property read.
                    if (!this.unitIds.ContainsKey(iProp.Units))
                        this.unitIds[iProp.Units] = this.unitIds.Count;
                    // Blank categories are not registered. Non-blank ones are registered even if
                    // the property is later dropped.
                    if (!string.IsNullOrWhiteSpace(iProp.Category) && !this.categoryIds.ContainsKey(iProp.Category))
                        this.categoryIds[iProp.Category] = this.categoryIds.Count;
                    if (iProp.Value != null)
                        obj.Properties.Add(iProp);
                }
                catch (Exception)
                {
                }
            }
        }
        // The existing property names are lowercased before the comparison. When no matching
        // property exists, one is added that holds the instance guid formatted by GuidCodec, in a
        // fixed category.
        if (!obj.Properties.Exists(p => p.Name.ToLower() == ResourceStringCache.GetString(-1250914881)))
        {
            PropertyEntry iProp = new PropertyEntry()
            {
                Kind = PropertyEntry.DataType.String,
                Name = ResourceStringCache.GetString(-1250915780),
                Value = GuidCodec.FormatCompressedGuid(pItem.InstanceGuid),
                Category = ResourceStringCache.GetString(-1250915762)
            };
            obj.Properties.Add(iProp);
        }
        // Falls back to the item's class display name when no class property was found.
        if (string.IsNullOrEmpty(obj.ClassName))
            obj.ClassName = pItem.ClassDisplayName;
        // Registered here so that WriteMetadata's classIds lookup succeeds for every element
        // created by this method.
        if (!this.classIds.ContainsKey(obj.ClassName))
            this.classIds[obj.ClassName] = this.classIds.Count;
        return obj;
    }

    /// <summary>
    /// Chooses which items WriteGeometryFile visits. For Ifc, each AddGroup adds an alternative
    /// group, so items matching either condition are found. Revit uses a single item-type
    /// condition. Dwg and Unknown add no condition, so only the root and its descendants bound the
    /// search.
    /// </summary>
    private static ModelItemCollection BuildItemCollection(Model model, ConversionFormat format)
    {
        Search search = new Search();
        switch (format)
        {
            case ConversionFormat.Ifc:
                {
                    search.SearchConditions.AddGroup(new List<SearchCondition>() { SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemType).EqualValue(VariantData.FromDisplayString(ResourceStringCache.GetString(-1250915752))) });
                    search.SearchConditions.AddGroup(new List<SearchCondition>() { SearchCondition.HasPropertyByDisplayName(ResourceStringCache.GetString(-1250915762), ResourceStringCache.GetString(-1250915733)).EqualValue(VariantData.FromDisplayString(ResourceStringCache.GetString(-1250915719))) });
                    break;
                }
            case ConversionFormat.Revit:
                {
                    search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemType).EqualValue(VariantData.FromDisplayString(ResourceStringCache.GetString(-1250885134))));
                    break;
                }
            case ConversionFormat.Dwg:
            case ConversionFormat.Unknown:
                break;
        }

        ModelItemCollection col = new ModelItemCollection();
        col.Add(model.RootItem);

        search.Selection.CopyFrom(col);
        search.Locations = SearchLocations.DescendantsAndSelf;
        return search.FindAll(Autodesk.Navisworks.Api.Application.ActiveDocument, false);
    }

    /// <summary>
    /// Writes one element per found item that has geometry, with guid and name. For triangle
    /// geometry it adds minimum and maximum height, a footprint outline and its area. It then adds
    /// the properties of one category and saves the file inside the folder given by path.
    /// </summary>
    public void WriteGeometryFile(Model model, ConversionFormat format, string path, double precision, Vector32 origin, double distance)
    {
        ModelItemCollection items = BuildItemCollection(model, format);
        // No matching items means no file is written.
        if (items.Count == 0)
            return;

        XDocument document = new XDocument();
        XElement root = new XElement(ResourceStringCache.GetString(-1250884667));
        root.SetAttributeValue(ResourceStringCache.GetString(-1250915707), ResourceStringCache.GetString(-1250905861));
        document.Add(root);

        string numberFormat = ResourceStringCache.GetString(-1250915626);
        foreach (ModelItem item in items)
        {
            if (item.Geometry == null)
                continue;

            // The element is added before any geometry is read, so items without triangles still
            // get an entry with guid and name.
            XElement element = new XElement(ResourceStringCache.GetString(-1250915690));
            root.Add(element);
            element.SetAttributeValue(ResourceStringCache.GetString(-1250915667), item.InstanceGuid);
            element.SetAttributeValue(ResourceStringCache.GetString(-1250860731), item.DisplayName);
            ModelGeometry geometry = item.Geometry;
            double area = 0d;

            if (geometry.PrimitiveCount > 0 && geometry.PrimitiveTypes == PrimitiveTypes.Triangles)
            {
                InwOaPath itemPath = ComApiBridge.ToInwOaPath(item);
                XElement outline = new XElement(ResourceStringCache.GetString(-1250915661));
                foreach (InwOaFragment3 fragment in itemPath.Fragments())
                {
                    // A fresh collector per fragment, using the same drop settings as
                    // TraverseItem. After Finish, the inverse of the fragment's local-to-world
                    // matrix is applied to the mesh.
                    PrimitiveCollector collector = new PrimitiveCollector();
                    collector.DropActive = distance / precision;
                    collector.DropInverse = 1d / (distance / precision);
                    collector.Precision = precision;
                    collector.SetLocalToWorld(fragment.GetLocalToWorldMatrix());
                    fragment.GenerateSimplePrimitives(nwEVertexProperty.eNORMAL, collector);
                    collector.Finish();
                    collector.Mesh.ApplyTransform(Matrix42.Invert(collector.LocalToWorld));

                    // Builds the triangle index list. Triangles that repeat an index are dropped,
                    // and each one is rotated to start at its smallest index so that the same
                    // triangle always produces the same key.
                    List<int> indices = new List<int>();
                    Dictionary<long, int> seen = new Dictionary<long, int>();
                    foreach (AnimationKey triangle in collector.Mesh.GetTriangles())
                    {
                        int a = triangle.IndexA();
                        int b = triangle.IndexB();
                        int c = triangle.IndexC();
                        if (a != b && b != c && a != c)
                        {
                            // Rotate the indices so that the smallest comes first.
                            if (b < a)
                            {
                                int swap = a;
                                a = b;
                                b = c;
                                c = swap;
                                if (b < a)
                                {
                                    swap = a;
                                    a = b;
                                    b = c;
                                    c = swap;
                                }
                            }
                            else if (c < a)
                            {
                                int swap = a;
                                a = c;
                                c = b;
                                b = swap;
                            }
                            // Pass 0 adds the triangle. For non-solid geometry, b and c are
                            // swapped and pass 1 adds the reversed triangle, making open surfaces
                            // two-sided. The reversed triangle still starts with the smallest
                            // index.
                            for (int pass = 0; pass < 2; pass++)
                            {
                                // The key mixes a with the offsets b − a and c − a. For a=2, b=5,
                                // c=7: c − a = 5; swapping its 16-bit halves gives 327680; XOR
                                // with 3 gives 327683; shifting left 32 bits and adding 2 gives
                                // the key. A key already in the dictionary is skipped.
                                long hash = c - a;
                                hash = (hash >> 16) + ((hash & 65535L) << 16) ^ b - a;
                                hash = a + (hash << 32);
                                if (!seen.ContainsKey(hash))
                                {
                                    seen.Add(hash, indices.Count);
                                    indices.Add(a);
                                    indices.Add(b);
                                    indices.Add(c);
                                }
                                if (pass == 1 || collector.IsSolid)
                                    break;
                                int flip = b;
                                b = c;
                                c = flip;
                            }
                        }
                    }

                    // Axes are reordered to (Y, Z, X), the origin is reordered the same way and
                    // subtracted, the result is scaled by precision and Z is negated. Vertex
                    // (10,20,30), origin (1,2,3) and precision 0.5 give (9, 13.5, −4.5), so the
                    // height (Y) comes from the source Z.
                    Vector32[] points = new Vector32[collector.Mesh.VertexCount()];
                    List<Point2> footprint = new List<Point2>();
                    double[] heights = new double[collector.Mesh.VertexCount()];
                    for (int i = 0; i < collector.Mesh.VertexCount(); i++)
                    {
                        Vector32 point = (new Vector32(collector.Mesh.GetVertex(i).Y, collector.Mesh.GetVertex(i).Z, collector.Mesh.GetVertex(i).X) - new Vector32(origin.Y, origin.Z, origin.X)) * precision;
                        point.Z = -point.Z;
                        points[i] = point;
                        heights[i] = point.Y;
                    }
                    // SetAttributeValue replaces existing values, so when an item has several
                    // fragments the element keeps the last fragment's minimum and maximum height.
                    double minHeight = heights.Min();
                    element.SetAttributeValue(ResourceStringCache.GetString(-1250915645), minHeight.ToString(numberFormat, CultureInfo.InvariantCulture));
                    double maxHeight = heights.Max();
                    element.SetAttributeValue(ResourceStringCache.GetString(-1250915614), maxHeight.ToString(numberFormat, CultureInfo.InvariantCulture));

                    // Keep the flat triangles at the bottom of the element.
                    Vector32 up = new Vector32(0d, 1d, 0d);
                    // Footprint triangles are those whose three vertices lie exactly at the
                    // minimum height and whose unit normal is within a dot product of 0.9 of up.
                    // Solids accept either facing; open geometry only accepts upward-facing
                    // triangles.
                    for (int i = 0; i < indices.Count; i += 3)
                    {
                        int i0 = indices[i];
                        int i1 = indices[i + 1];
                        int i2 = indices[i + 2];
                        Vector32 p0 = new Vector32(points[i0].X, points[i0].Y, points[i0].Z);
                        Vector32 p1 = new Vector32(points[i1].X, points[i1].Y, points[i1].Z);
                        Vector32 p2 = new Vector32(points[i2].X, points[i2].Y, points[i2].Z);
                        if (p0.Y == p1.Y && p0.Y == p2.Y && p1.Y == p2.Y && p0.Y == minHeight)
                        {
                            Vector32 edge1 = p1 - p0;
                            Vector32 edge2 = p2 - p0;
                            Vector32 normal = Vector32.Cross(edge1, edge2);
                            normal.Normalize();
                            double facing = Vector32.Dot(normal, up);
                            if (collector.IsSolid)
                            {
                                if (Math.Abs(facing) > 0.9)
                                {
                                    footprint.Add(new Point2(p0.X, p0.Z));
                                    footprint.Add(new Point2(p1.X, p1.Z));
                                    footprint.Add(new Point2(p2.X, p2.Z));
                                }
                            }
                            else if (facing > 0.9)
                            {
                                footprint.Add(new Point2(p0.X, p0.Z));
                                footprint.Add(new Point2(p1.X, p1.Z));
                                footprint.Add(new Point2(p2.X, p2.Z));
                            }
                        }
                    }

                    // Each footprint point is written as its X and Z (held in Point2 X and Y) with
                    // the number format, joined by one separator per pair and another between
                    // pairs.
                    List<string> coordinates = new List<string>();
                    for (int i = 0; i < footprint.Count; i++)
                    {
                        coordinates.Add(footprint[i].X.ToString(numberFormat, CultureInfo.InvariantCulture) + ResourceStringCache.GetString(-1250843880) + footprint[i].Y.ToString(numberFormat, CultureInfo.InvariantCulture));
                    }
                    outline.SetAttributeValue(ResourceStringCache.GetString(-1250915599), string.Join(ResourceStringCache.GetString(-1250843888), coordinates));
                    element.Add(outline);
                    // Adds half the absolute cross product of each footprint triangle: (0,0),
                    // (2,0), (0,3) gives |2·3| / 2 = 3. The area accumulates over all fragments of
                    // the item.
                    for (int i = 0; i < footprint.Count; i += 3)
                    {
                        Point2 side1 = footprint[i + 1] - footprint[i];
                        Point2 side2 = footprint[i + 2] - footprint[i];
                        area += Math.Abs(-side1.Y * side2.X + side1.X * side2.Y) * 0.5;
                    }
                }
            }

            // Only properties in the category with this display name are written, and the area and
            // empty default attributes are also set only inside that category. Conversions differ
            // from ReadElementInfo.
            foreach (PropertyCategory kCategory in item.PropertyCategories)
            {
                if (kCategory.DisplayName == ResourceStringCache.GetString(-1250915762))
                {
                    foreach (DataProperty kProperty in kCategory.Properties)
                    {
                        try
                        {
                            PropertyEntry iProp = new PropertyEntry()
                            {
                                Name = kProperty.DisplayName,
                                Value = null,
                                Kind = PropertyEntry.DataType.None
                            };
                            // Double and angle values use current-culture ToString without
                            // rounding, while length, area and volume use the fixed number format
                            // in invariant culture.
                            switch (kProperty.Value.DataType)
                            {
                                case VariantDataType.Boolean:
                                    iProp.Kind = PropertyEntry.DataType.Boolean;
                                    iProp.Value = kProperty.Value.ToBoolean().ToString();
                                    break;
                                case VariantDataType.DisplayString:
                                    iProp.Kind = PropertyEntry.DataType.String;
                                    iProp.Value = kProperty.Value.ToDisplayString();
                                    break;
                                case VariantDataType.IdentifierString:
                                    iProp.Kind = PropertyEntry.DataType.String;
                                    iProp.Value = kProperty.Value.ToIdentifierString();
                                    break;
                                case VariantDataType.Int32:
                                    iProp.Kind = PropertyEntry.DataType.Integer;
                                    iProp.Value = kProperty.Value.ToInt32().ToString();
                                    break;
                                case VariantDataType.Double:
                                    iProp.Kind = PropertyEntry.DataType.Double;
                                    iProp.Value = kProperty.Value.ToDouble().ToString();
                                    break;
                                case VariantDataType.DoubleAngle:
                                    iProp.Kind = PropertyEntry.DataType.Double;
                                    iProp.Value = kProperty.Value.ToDoubleAngle().ToString();
                                    break;
                                case VariantDataType.DoubleArea:
                                    iProp.Kind = PropertyEntry.DataType.Double;
                                    // Multiplies by 0.09290304, the square-metre size of one
                                    // square foot, and rounds: 100 becomes 9.29.
                                    iProp.Value = Math.Round(kProperty.Value.ToDoubleArea() * 0.09290304, 3).ToString(numberFormat, CultureInfo.InvariantCulture);
                                    break;
                                case VariantDataType.DoubleLength:
                                    iProp.Kind = PropertyEntry.DataType.Double;
                                    // Divides by 3.2808 and rounds to three decimals: 10 becomes
                                    // 3.048.
                                    iProp.Value = Math.Round(kProperty.Value.ToDoubleLength() / 3.2808, 3).ToString(numberFormat, CultureInfo.InvariantCulture);
                                    break;
                                case VariantDataType.DoubleVolume:
                                    iProp.Kind = PropertyEntry.DataType.Double;
                                    iProp.Value = kProperty.Value.ToDoubleVolume().ToString(numberFormat, CultureInfo.InvariantCulture);
                                    break;
                                case VariantDataType.DateTime:
                                    iProp.Kind = PropertyEntry.DataType.String;
                                    iProp.Value = kProperty.Value.ToDateTime().ToString();
                                    break;
                                case VariantDataType.NamedConstant:
                                    iProp.Kind = PropertyEntry.DataType.String;
                                    iProp.Value = kProperty.Value.ToNamedConstant().ToString();
                                    break;
                                case VariantDataType.Point3D:
                                    iProp.Kind = PropertyEntry.DataType.Double;
                                    iProp.Value = kProperty.Value.ToPoint3D().ToString();
                                    break;
                                case VariantDataType.None:
                                    break;
                            }
                            if (iProp.Value != null)
                            {
                                XElement kProp = new XElement(ResourceStringCache.GetString(-1250916094));
                                {
                                    kProp.SetAttributeValue(ResourceStringCache.GetString(-1250860731), iProp.Name);
                                    kProp.SetAttributeValue(ResourceStringCache.GetString(-1250839613), iProp.Value);
                                }
                                element.Add(kProp);
                            }
                            // This one property is also copied onto the element as an attribute
                            // named after it.
                            if (iProp.Name == ResourceStringCache.GetString(-1250874376))
                                element.SetAttributeValue(iProp.Name, iProp.Value);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // Area, rounded to three decimals, is added only if no attribute of that name
                    // exists yet. Items without triangles get 0.
                    if (element.Attribute(ResourceStringCache.GetString(-1250916067)) == null)
                        element.SetAttributeValue(ResourceStringCache.GetString(-1250916067), Math.Round(area, 3));
                    // Guarantees the attribute copied from the property above exists, empty when
                    // the property was missing.
                    if (element.Attribute(ResourceStringCache.GetString(-1250874376)) == null)
                        element.SetAttributeValue(ResourceStringCache.GetString(-1250874376), string.Empty);
                }
            }
            ProcessedItems++;
        }
        document.Save(Path.Combine(path, ResourceStringCache.GetString(-1250916056)));
    }

    /// <summary>
    /// Runs WriteMetadata on a thread-pool thread and blocks until it finishes. If it throws, the
    /// worker stores the exception and sets the event, and the exception is rethrown here with its
    /// original stack trace through ExceptionDispatchInfo.
    /// </summary>
    public void ExportToFolder(string path)
    {
        // Reset before queuing, so an event left set by an earlier run cannot release the wait
        // below early.
        metadataWritten.Reset();
        Exception error = null;
        ThreadPool.QueueUserWorkItem(new WaitCallback(s =>
        {
            try
            {
                this.WriteMetadata(s);
            }
            catch (Exception e)
            {
                error = e;
                metadataWritten.Set();
            }
        }), Path.Combine(path, ResourceStringCache.GetString(-1250916040)));
        // Waits without a timeout; the only ways out are a successful save or the catch block
        // setting the event.
        metadataWritten.WaitOne();
        if (error != null)
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
    }

    /// <summary>
    /// The state argument is the full output file path. Four lookup tables are written (kinds,
    /// classes, units and categories, chosen by t), followed by one row per element with its
    /// properties referencing those tables by id.
    /// </summary>
    public void WriteMetadata(object state)
    {
        // The event is cleared at the start and set only after the file is saved. If saving
        // throws, it is not set here; ExportToFolder sets it and passes the error on.
        metadataWritten.Reset();
        XDocument document = new XDocument();
        XElement root = new XElement(ResourceStringCache.GetString(-1250884667));
        document.Add(root);
        XElement tables = new XElement(ResourceStringCache.GetString(-1250916019));
        root.Add(tables);
        // t selects both the table's name from the array and which collection fills it.
        for (int t = 0; t < 4; t++)
        {
            XElement table = new XElement(ResourceStringCache.GetString(-1250916007));
            tables.Add(table);
            table.SetAttributeValue(ResourceStringCache.GetString(-1250840109), new string[]
            {
                ResourceStringCache.GetString(-1250916012),
                ResourceStringCache.GetString(-1250915974),
                ResourceStringCache.GetString(-1250915979),
                ResourceStringCache.GetString(-1250915937)
            }[t]);
            if (t == 0)
            {
                // Every DataType member is written with its integer value, including None.
                foreach (PropertyEntry.DataType kind in (PropertyEntry.DataType[])Enum.GetValues(typeof(PropertyEntry.DataType)))
                {
                    XElement row = new XElement(ResourceStringCache.GetString(-1250866541));
                    table.Add(row);
                    row.SetAttributeValue(ResourceStringCache.GetString(-1250866527), kind.ToString());
                    row.SetAttributeValue(ResourceStringCache.GetString(-1250841257), (int)kind);
                }
            }
            else if (t == 1)
            {
                foreach (KeyValuePair<string, int> classItem in classIds)
                {
                    XElement row = new XElement(ResourceStringCache.GetString(-1250866541));
                    table.Add(row);
                    row.SetAttributeValue(ResourceStringCache.GetString(-1250866527), Sanitize(classItem.Key));
                    row.SetAttributeValue(ResourceStringCache.GetString(-1250841257), classItem.Value);
                }
            }
            else if (t == 2)
            {
                foreach (KeyValuePair<DisplayUnit, int> unitItem in unitIds)
                {
                    XElement row = new XElement(ResourceStringCache.GetString(-1250866541));
                    table.Add(row);
                    row.SetAttributeValue(ResourceStringCache.GetString(-1250866527), unitItem.Key.ToString());
                    row.SetAttributeValue(ResourceStringCache.GetString(-1250841257), unitItem.Value);
                }
            }
            else
            {
                foreach (KeyValuePair<string, int> categoryItem in categoryIds)
                {
                    XElement row = new XElement(ResourceStringCache.GetString(-1250866541));
                    table.Add(row);
                    row.SetAttributeValue(ResourceStringCache.GetString(-1250866527), categoryItem.Key.ToString());
                    row.SetAttributeValue(ResourceStringCache.GetString(-1250841257), categoryItem.Value);
                }
            }
        }

        XElement objects = new XElement(ResourceStringCache.GetString(-1250915925));
        root.Add(objects);
        // Row ids are 1-based positions in the enumeration of Elements and do not use
        // ElementInfo.Index.
        int index = 0;
        foreach (KeyValuePair<Guid, ElementInfo> objectItem in this.Elements)
        {
            ElementInfo info = objectItem.Value;
            XElement row = new XElement(ResourceStringCache.GetString(-1250866541));
            objects.Add(row);
            foreach (PropertyEntry propertyItem in info.Properties)
            {
                // Empty-string values are skipped here; null values never reached the list.
                if (propertyItem.Value == string.Empty)
                    continue;

                XElement property = new XElement(ResourceStringCache.GetString(-1250902206));
                row.Add(property);
                property.SetAttributeValue(ResourceStringCache.GetString(-1250866527), Sanitize(propertyItem.Name));
                property.SetAttributeValue(ResourceStringCache.GetString(-1250884828), Sanitize(propertyItem.Value));
                property.SetAttributeValue(ResourceStringCache.GetString(-1250915910), (int)propertyItem.Kind);
                // The unit lookup succeeds because ReadElementInfo registered every unit it
                // assigned.
                if (propertyItem.Units != DisplayUnit.None)
                    property.SetAttributeValue(ResourceStringCache.GetString(-1250915914), this.unitIds[propertyItem.Units]);
                // The category id is written only for non-blank categories that were registered.
                if (!string.IsNullOrWhiteSpace(propertyItem.Category) && this.categoryIds.ContainsKey(propertyItem.Category))
                    property.SetAttributeValue(ResourceStringCache.GetString(-1250915892), this.categoryIds[propertyItem.Category]);
            }
            row.SetAttributeValue(ResourceStringCache.GetString(-1250866503), index + 1);
            // Every ElementInfo is created by ReadElementInfo or CreateRootElement, and both
            // register the class name, so this lookup finds it.
            row.SetAttributeValue(ResourceStringCache.GetString(-1250866517), this.classIds[info.ClassName]);
            // Falls back to the instance hash as text when the element has no guid.
            row.SetAttributeValue(ResourceStringCache.GetString(-1250885362), info.ElementGuid.Equals(Guid.Empty) ? info.FallbackHash.ToString() : info.ElementGuid.ToString());
            row.SetAttributeValue(ResourceStringCache.GetString(-1250866527), Sanitize(info.DisplayName));
            index++;
        }
        // DisableFormatting writes the document without indentation or line breaks.
        document.Save((string)state, SaveOptions.DisableFormatting);
        // Signalled only after a successful save, which releases ExportToFolder.
        metadataWritten.Set();
    }

    private string Sanitize(string xml)
    {
        // remove any illegal XML characters
        return new string(xml.Where(ch => XmlConvert.IsXmlChar(ch)).ToArray());
    }

    /// <summary>
    /// Writes all mesh builders into one XML stream in ASCII, with binary data going to the
    /// archive. Archive entries are listed after every mesh has been written, and the stream is
    /// then saved in chunks to path plus a fixed suffix.
    /// </summary>
    private void WriteGeometry(string path)
    {
        using (ArchiveWriter archive = new ArchiveWriter(false))
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, Encoding.ASCII);
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement(ResourceStringCache.GetString(-1250842745));

            foreach (MeshBuilder bMesh in this.meshBuilders.Values)
            {
                // Blocks in one-second waits until this builder's mesh build has completed; there
                // is no way out of the loop other than the signal.
                while (!bMesh.BuildCompleted.WaitOne(1000))
                {
                }
                TotalTriangles += bMesh.TriangleCount;

                ColorStyle colorSet = new ColorStyle();
                colorSet.Title = bMesh.ModelKey;
                // The builder's Tolerance holds the transparency stored by TraverseItem, so it
                // ends up as the style's line width.
                colorSet.LineWidth = (float)bMesh.Tolerance;
                // MaxCorner and MinCorner hold the colour and its dark variant from TraverseItem.
                // Components are scaled and truncated: 0.5 gives 127.
                colorSet.PrimaryColor = System.Drawing.Color.FromArgb((int)(bMesh.MaxCorner.X * 255d), (int)(bMesh.MaxCorner.Y * 255d), (int)(bMesh.MaxCorner.Z * 255d));
                colorSet.SecondaryColor = System.Drawing.Color.FromArgb((int)(bMesh.MinCorner.X * 255d), (int)(bMesh.MinCorner.Y * 255d), (int)(bMesh.MinCorner.Z * 255d));
                // The outline colour is a fixed grey for every builder.
                colorSet.OutlineColor = System.Drawing.Color.FromArgb(128, 128, 128);

                xmlWriter.WriteStartElement(ResourceStringCache.GetString(-1250836813));
                xmlWriter.WriteAttributeString(ResourceStringCache.GetString(-1250840109), bMesh.ModelKey);
                colorSet.WriteXml(xmlWriter);
                // Each builder's mesh is written inside its own element, right after its colour
                // style.
                bMesh.MeshResult.WriteXml(xmlWriter, archive, null);
                xmlWriter.WriteEndElement();
            }

            ArchiveHelper.WriteEntries(xmlWriter, archive);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Flush();
            ModelArchive.WriteChunkStreams(archive, memoryStream, path + ResourceStringCache.GetString(-1250879951), false);
        }
    }

    /// <summary>
    /// Flattens every stored collector, including the point-cloud chunks that were split off, into
    /// one list. Each vertex is scaled by precision.
    /// </summary>
    private List<ImportedModel> CollectVertices(double precision)
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();

        List<ImportedModel> vertices = new List<ImportedModel>();
        foreach (MeshBuilder geomInstance in this.meshBuilders.Values)
        {
            foreach (SourceContext geomData in geomInstance.PendingEntries.Values)
            {
                for (int i = 0; i < geomData.Source.Vertices.Count; i++)
                {
                    Vector32 source = geomData.Source.Vertices[i] * precision;
                    Vector32? rgba = null;
                    if (hasVertexColors)
                    {
                        // Colour components outside 0 to 1 are replaced with 0, not clamped: 1.2
                        // becomes 0.
                        Vector32 vertex = geomData.Source.Colors[i];
                        rgba = new Vector32(
                            vertex.X >= 0d && vertex.X <= 1d ? vertex.X : 0d,
                            vertex.Y >= 0d && vertex.Y <= 1d ? vertex.Y : 0d,
                            vertex.Z >= 0d && vertex.Z <= 1d ? vertex.Z : 0d);
                    }

                    vertices.Add(new ImportedModel(source, rgba));
                }
            }
        }
        return vertices;
    }

    /// <summary>
    /// The order of steps matters. First it waits until the pool is idle, so every collector.Build
    /// queued during traversal has finished. Then it queues BuildMesh per builder, and
    /// WriteGeometry waits on each builder's completion signal. Only after that are the built
    /// vertices merged and turned into viewpoints.
    /// </summary>
    private void WriteOutput(string path, double precision, Vector32 origin, out string AxonometricViewpoint, out string TopDownViewpoint)
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();

        // The placement carries the scale and origin into every builder's BuildMesh.
        Placement placement = new Placement();
        placement.Scale = precision;
        placement.Origin = origin;

        while (!workPool.WaitForIdle(1000))
        {
        }
        foreach (MeshBuilder builder in this.meshBuilders.Values)
            workPool.Enqueue(new WaitCallback(state => builder.BuildMesh(placement)));

        WriteGeometry(path);

        List<Vector3> border = new List<Vector3>();
        HashSet<QuantizedVertex> seen = new HashSet<QuantizedVertex>();
        foreach (MeshBuilder builder in this.meshBuilders.Values)
        {
            Vector3[] vertices = builder.MeshResult.Vertices.Select(v => new Vector3(v.X, v.Y, v.Z)).ToArray();
            // The seen set is shared across builders, so vertices are merged over the whole model.
            // With factor 1, (2.7, −0.4, 5.9) falls in cell (2, 0, 5).
            AddDistinct(vertices, border, 1f, seen);
        }

        // The origin is scaled by precision and used only for the top-down viewpoint.
        Vector32 offset = new Vector32(origin.X * precision, origin.Y * precision, origin.Z * precision);
        ComputeViewpoints(border, offset, 0.5, out AxonometricViewpoint, out TopDownViewpoint);
    }

    /// <summary>
    /// Finds a horizontal rotation that minimises the X–Z bounding-box area, then builds two
    /// viewpoint strings from the box centre, size and angle. Steps of 0.1 radian from 0 while
    /// below π/2 give 16 trial angles.
    /// </summary>
    private void ComputeViewpoints(List<Vector3> border, Vector32 offset, double margin, out string AxonometricViewpoint, out string TopDownViewpoint)
    {
        Vector32 center = default(Vector32);
        double bestAngle = 0d;
        double bestWidth = double.MaxValue;
        double bestDepth = double.MaxValue;

        // Search the rotation in a 90 degree range that gives the smallest footprint.
        for (float angle = 0f; angle < 1.5707963267948966; angle += 0.1f)
        {
            // Points are rotated by the negative angle to measure the bounds. The chosen centre is
            // rotated back by the positive angle below, with Y set afterwards.
            Matrix42 rotation = Matrix42.CreateRotationY(-angle);
            Point2 min = new Point2(float.MaxValue, float.MaxValue);
            Point2 max = new Point2(-float.MaxValue, -float.MaxValue);
            foreach (Vector3 point in border)
            {
                Vector32 rotated = rotation.TransformPoint(new Vector32(point.X, point.Y, point.Z));
                if (rotated.X < min.X)
                    min.X = rotated.X;
                if (rotated.Z < min.Y)
                    min.Y = rotated.Z;
                if (rotated.X > max.X)
                    max.X = rotated.X;
                if (rotated.Z > max.Y)
                    max.Y = rotated.Z;
            }

            double width = max.X - min.X;
            double depth = max.Y - min.Y;
            // A strict comparison keeps the earlier angle when two areas are equal.
            if (width * depth < bestWidth * bestDepth)
            {
                bestWidth = width;
                bestDepth = depth;
                bestAngle = angle;
                center = Matrix42.CreateRotationY(angle).TransformPoint(new Vector32((min.X + max.X) / 2d, 0d, (min.Y + max.Y) / 2d));
            }
        }

        // The vertical extent is taken from the unrotated points, because a rotation around Y does
        // not change heights.
        double maxY = double.MinValue;
        double minY = double.MaxValue;
        foreach (Vector3 point in border)
        {
            if (point.Y < minY)
                minY = point.Y;
            if (point.Y > maxY)
                maxY = point.Y;
        }
        center.Y = (maxY + minY) / 2d;

        Vector32 size;
        // The longer horizontal extent always comes first in size. When depth is longer, the
        // values are swapped and the angle turns by a quarter turn to match.
        if (bestWidth >= bestDepth)
            size = new Vector32(bestWidth, maxY - minY, bestDepth);
        else
        {
            size = new Vector32(bestDepth, maxY - minY, bestWidth);
            bestAngle += 1.5707963705062866;
        }
        // The margin is added once to each dimension, not on each side.
        size += new Vector32(margin, margin, margin);
        // With no vertices, the bounds never move, and the size is forced to zero.
        if (border.Count == 0)
            size = Vector32.Zero();

        string vectorFormat = ResourceStringCache.GetString(-1250915866);
        // The string joins fixed text fragments with the centre, size and angle, each formatted
        // with the same format string.
        AxonometricViewpoint = ResourceStringCache.GetString(-1250915878) + center.Format(vectorFormat) + ResourceStringCache.GetString(-1250915854) + size.Format(vectorFormat) + ResourceStringCache.GetString(-1250916339) + bestAngle.ToString(vectorFormat, CultureInfo.InvariantCulture) + ResourceStringCache.GetString(-1250916336);

        // For the top-down view, the offset is reordered to (Y, Z, X), matching the axis order in
        // the mesh, added to the centre and rotated a quarter turn around Y. The angle turns by
        // the same amount.
        center = Matrix42.CreateRotationY(1.5707963267948966).TransformPoint(new Vector32(offset.Y, offset.Z, offset.X) + center);
        bestAngle += 1.5707963267948966;
        TopDownViewpoint = ResourceStringCache.GetString(-1250915878) + center.Format(vectorFormat) + ResourceStringCache.GetString(-1250915854) + size.Format(vectorFormat) + ResourceStringCache.GetString(-1250916339) + bestAngle.ToString(vectorFormat, CultureInfo.InvariantCulture) + ResourceStringCache.GetString(-1250916336);
    }

    /// <summary>
    /// Maps a numeric property type and the document's units to a DisplayUnit. DoubleArea with Feet
    /// gives DUT_SQUARE_FEET. Other unit settings and other types fall through to None.
    /// </summary>
    public DisplayUnit ToDisplayUnit(VariantDataType type, Units units)
    {
        switch (type)
        {
            case VariantDataType.DoubleLength:
                switch (units)
                {
                    case Units.Centimeters:
                        return DisplayUnit.DUT_CENTIMETERS;
                    case Units.Feet:
                        return DisplayUnit.DUT_DECIMAL_FEET;
                    case Units.Inches:
                        return DisplayUnit.DUT_DECIMAL_INCHES;
                    case Units.Meters:
                        return DisplayUnit.DUT_METERS;
                    case Units.Millimeters:
                        return DisplayUnit.DUT_MILLIMETERS;
                }
                break;
            case VariantDataType.DoubleArea:
                switch (units)
                {
                    case Units.Centimeters:
                        return DisplayUnit.DUT_SQUARE_CENTIMETERS;
                    case Units.Feet:
                        return DisplayUnit.DUT_SQUARE_FEET;
                    case Units.Inches:
                        return DisplayUnit.DUT_SQUARE_INCHES;
                    case Units.Meters:
                        return DisplayUnit.DUT_SQUARE_METERS;
                    case Units.Millimeters:
                        return DisplayUnit.DUT_SQUARE_MILLIMETERS;
                }
                break;
            case VariantDataType.DoubleVolume:
                switch (units)
                {
                    case Units.Centimeters:
                        return DisplayUnit.DUT_CUBIC_CENTIMETERS;
                    case Units.Feet:
                        return DisplayUnit.DUT_CUBIC_FEET;
                    case Units.Inches:
                        return DisplayUnit.DUT_CUBIC_INCHES;
                    case Units.Meters:
                        return DisplayUnit.DUT_CUBIC_METERS;
                    case Units.Millimeters:
                        return DisplayUnit.DUT_CUBIC_MILLIMETERS;
                }
                break;
        }
        return DisplayUnit.None;
    }

    /// <summary>
    /// Adds each vertex of source whose grid cell has not been seen yet. A zero factor copies every
    /// vertex without merging.
    /// </summary>
    private void AddDistinct(Vector3[] source, List<Vector3> target, float factor, HashSet<QuantizedVertex> seen)
    {
        if (factor == 0f)
        {
            foreach (Vector3 vertex in source)
                target.Add(new Vector3(vertex.X, vertex.Y, vertex.Z));
            return;
        }

        foreach (Vector3 vertex in source)
        {
            // Coordinates are multiplied by factor and truncated toward zero. With factor 2, 1.3
            // gives 2, and the stored point is the snapped 1.0, not the original. Truncation puts
            // −0.4 and 0.4 in the same cell.
            QuantizedVertex key = new QuantizedVertex()
            {
                X = (int)(vertex.X * factor),
                Y = (int)(vertex.Y * factor),
                Z = (int)(vertex.Z * factor)
            };
            if (!seen.Contains(key))
            {
                seen.Add(key);
                // The snapped cell corner is added, not the original vertex, so the output lies on
                // the grid.
                target.Add(new Vector3(key.X / factor, key.Y / factor, key.Z / factor));
            }
        }
    }
}
