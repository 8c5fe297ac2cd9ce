/*
 * Walks a Navisworks model tree and turns its visible items into three outputs: colour-batched
 * geometry packed into an archive, an XML file of nodes with their properties, and an XML file of
 * footprint outlines and selected attributes. TraverseItem is the core pass. It builds an
 * ExportNode per item with an instance GUID, groups geometry into GeometryBuilder batches keyed by
 * colour and opacity, and queues mesh jobs on the shared scheduler. BuildGeometry must run after
 * traversal, because it waits for those jobs before building batches, writing the archive and
 * computing oriented bounds. The class, unit and category lookup dictionaries filled during
 * traversal are later written by WriteExportXml.
 */
using Autodesk.Navisworks.Api;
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

public sealed partial class NavisworksSceneExporter
{
    /// <summary>
    /// Starts at zero and is increased by each batch's triangleCount in WriteMaterialArchive, so it
    /// is only meaningful after BuildGeometry has run.
    /// </summary>
    public int PrimitiveTotal;
    /// <summary>
    /// Set once in ExportModel, after traversal and the optional root node, so it counts only nodes
    /// registered in the nodes dictionary.
    /// </summary>
    public int NodeCount;
    public int LeafCount;
    /// <summary>
    /// Incremented once per searched item that has geometry in WriteGeometryXml, whether or not
    /// that geometry is triangles.
    /// </summary>
    public int ItemCount;
    /// <summary>
    /// Latches to true as soon as any matched fragment reports non-zero vertex properties and is
    /// never reset, so BuildColoredPoints then reads per-vertex colours for every batch.
    /// </summary>
    private bool hasVertexColors;
    /// <summary>
    /// Chooses which primitives TraverseItem keeps: PointCloud drops non-point geometry, Mesh drops
    /// point geometry and also queues BuildMesh jobs.
    /// </summary>
    public DisplayUnit displayUnit;
    /// <summary>
    /// Keyed by the colour-and-alpha string built in TraverseItem. Each batch holds MeshParts in
    /// faceGroups, keyed by InstanceHashCode, or by vertex count for split point-cloud chunks.
    /// </summary>
    private Dictionary<string, GeometryBuilder> materialBatches = new Dictionary<string, GeometryBuilder>();
    /// <summary>
    /// Class name to index. Each new key gets the dictionary's count at insertion, so indices run
    /// 0, 1, 2 in first-seen order, and WriteExportXml writes them as a lookup table.
    /// </summary>
    private Dictionary<string, int> classIndices = new Dictionary<string, int>();
    private Dictionary<string, int> categoryIndices = new Dictionary<string, int>();
    /// <summary>
    /// Filled for every property record, including ones whose Unit stays None, so None normally
    /// takes an index too; node properties refer to it only when the unit is not None.
    /// </summary>
    private Dictionary<UnitType, int> unitIndices = new Dictionary<UnitType, int>();
    /// <summary>
    /// Node registry keyed by GUID. Only nodes reached through GetNodeIndex, or the fallback root
    /// from AddModelRoot, are added, and WriteExportXml writes them in enumeration order.
    /// </summary>
    public Dictionary<Guid, ExportNode> nodes = new Dictionary<Guid, ExportNode>();
    /// <summary>
    /// Runs the BuildMesh jobs queued during traversal and the batch Build jobs queued in
    /// BuildGeometry; BuildGeometry polls WaitAll before starting the second group.
    /// </summary>
    private TaskScheduler scheduler = new TaskScheduler(false, 0x7fffffff);
    /// <summary>
    /// Reset when WriteExportXml starts and set when its file is saved; StartExport blocks on it
    /// until the worker thread finishes.
    /// </summary>
    private ManualResetEvent exportDone = new ManualResetEvent(false);

    /// <summary>
    /// Adds up PrimitiveCount over item and its descendants, counting only items that are not
    /// hidden, belong to the Geometry category and hold point primitives. Triangles, lines and
    /// other kinds add nothing, and the result is 0 when the search finds no matches.
    /// </summary>
    public static long SumPrimitiveCount(ModelItem item)
    {
        long total = 0L;
        Search search = new Search();
        // The search keeps only items whose hidden property is explicitly false.
        search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden).EqualValue(VariantData.FromBoolean(false)));
        search.SearchConditions.Add(SearchCondition.HasCategoryByName(PropertyCategoryNames.Geometry));
        ModelItemCollection scopeItems = new ModelItemCollection();
        scopeItems.Add(item);
        // The search is limited to the given item: the selection is copied from a one-item
        // collection and the search covers that item and all its descendants.
        search.Selection.CopyFrom(scopeItems);
        search.Locations = SearchLocations.DescendantsAndSelf;
        ModelItemCollection found = search.FindAll(Autodesk.Navisworks.Api.Application.ActiveDocument, false);
        foreach (ModelItem candidate in found)
        {
            if (candidate.HasGeometry && (candidate.Geometry.PrimitiveTypes == PrimitiveTypes.Points))
            {
                total += candidate.Geometry.PrimitiveCount;
            }
        }
        return total;
    }

    /// <summary>
    /// Reports whether item, or any descendant, is visible and has a specific geometry property
    /// equal to true. FindFirst stops at the first match, so this never walks the whole subtree
    /// when a match appears early.
    /// </summary>
    public static bool HasMatchingGeometry(ModelItem item)
    {
        Search search = new Search();
        search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden).EqualValue(VariantData.FromBoolean(false)));
        search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Geometry, StringResolver.ResolveString(194197279)).EqualValue(VariantData.FromBoolean(true)));
        ModelItemCollection scopeItems = new ModelItemCollection();
        scopeItems.Add(item);
        search.Selection.CopyFrom(scopeItems);
        search.Locations = SearchLocations.DescendantsAndSelf;
        if (search.FindFirst(Autodesk.Navisworks.Api.Application.ActiveDocument, false) != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Thin wrapper that turns FindFirstGeometryItem's result into a boolean: true when any match
    /// exists.
    /// </summary>
    public static bool HasFirstMatch(ModelItem item)
    {
        if (FindFirstGeometryItem(item) != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same visible-item search as HasMatchingGeometry but on a different geometry property name.
    /// It returns the first matching ModelItem, or whatever FindFirst yields when there is no
    /// match, which HasFirstMatch compares with null.
    /// </summary>
    public static ModelItem FindFirstGeometryItem(ModelItem item)
    {
        Search search = new Search();
        search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden).EqualValue(VariantData.FromBoolean(false)));
        search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Geometry, StringResolver.ResolveString(194197307)).EqualValue(VariantData.FromBoolean(true)));
        ModelItemCollection scopeItems = new ModelItemCollection();
        scopeItems.Add(item);
        search.Selection.CopyFrom(scopeItems);
        search.Locations = SearchLocations.DescendantsAndSelf;
        return search.FindFirst(Autodesk.Navisworks.Api.Application.ActiveDocument, false);
    }

    /// <summary>
    /// Full export pipeline, and its order matters. TraverseItem fills nodes, batches and the
    /// scheduler. AddModelRoot adds a root only when traversal registered no nodes. NodeCount is
    /// captured before BuildGeometry writes the archive at path and returns two formatted bounds
    /// strings shifted by offset.
    /// </summary>
    public void ExportModel(Model model, string path, out string boundsA, out string boundsB, Vector33 offset, double scale, double spacing, ExportScope scope)
    {
        this.TraverseItem(model.RootItem, scale, spacing, scope, null);
        this.AddModelRoot(model);
        this.NodeCount = this.nodes.Count;
        this.BuildGeometry(path, scale, offset, out boundsA, out boundsB);
    }

    /// <summary>
    /// Reuses the traversal with spacing fixed at 1.0 and skips the root node and archive steps. It
    /// returns scaled points taken directly from the batches' face groups.
    /// </summary>
    public List<ColoredPoint> CollectPoints(Model model, double scale, ExportScope scope)
    {
        this.TraverseItem(model.RootItem, scale, 1.0, scope, null);
        return this.BuildColoredPoints(scale);
    }

    /// <summary>
    /// Recursive depth-first pass. A hidden item is skipped along with its whole subtree. An item
    /// with a non-empty InstanceGuid gets a fresh ExportNode that becomes the parent for its own
    /// geometry and for every descendant. Items with an empty GUID inherit the parent passed in.
    /// The scope can change at items that carry a model and is passed down the recursion.
    /// </summary>
    public void TraverseItem(ModelItem item, double scale, double spacing, ExportScope scope, ExportNode parentNode)
    {
        if (!item.IsHidden)
        {
            Guid instanceGuid = item.InstanceGuid;
            if (!instanceGuid.Equals(Guid.Empty))
            {
                // BuildNode only builds the node. It is registered in nodes later by GetNodeIndex,
                // and only if geometry from this item or a descendant uses it.
                parentNode = this.BuildNode(item);
            }
            if (item.HasModel)
            {
                // The scope comes from the file extension in the model item's display name. An
                // unrecognised extension leaves the inherited scope in place for this subtree.
                ExportScope parsedScope = ModeParser.ParseMode(Path.GetExtension(item.DisplayName));
                if (parsedScope != ExportScope.Unknown)
                {
                    scope = parsedScope;
                }
            }
            ModelGeometry geometry = item.Geometry;
            if (geometry != null)
            {
                bool mirrored = false;
                GeometryBuilder batch = null;
                // Colour channels are in the 0 to 1 range; the darkened copy is 20 percent of each
                // channel.
                Vector33 color = new Vector33((double)geometry.ActiveColor.R, (double)geometry.ActiveColor.G, (double)geometry.ActiveColor.B);
                Vector33 shadedColor = color * 0.2;
                double transparency = geometry.ActiveTransparency;
                int channel = (int)(color.X * 255.0);
                string red = channel.ToString(StringResolver.ResolveString(194191346));
                channel = (int)(color.Y * 255.0);
                string green = channel.ToString(StringResolver.ResolveString(194191346));
                channel = (int)(color.Z * 255.0);
                string blue = channel.ToString(StringResolver.ResolveString(194191346));
                // Alpha is the inverse of transparency. For example, colour (1, 0.5, 0) with
                // transparency 0.25 gives channels 255, 127, 0 and 191, each truncated by the int
                // cast, and these are joined into the batch key. Items that share colour and
                // opacity share one batch.
                channel = (int)(255.0 - (transparency * 255.0));
                string colorKey = red + green + blue + channel.ToString(StringResolver.ResolveString(194191346));
                if (this.materialBatches.ContainsKey(colorKey))
                {
                    batch = this.materialBatches[colorKey];
                }
                else
                {
                    // Batch fields are reused to carry the material. elevation holds transparency,
                    // maxPoint the colour and minPoint the darkened colour, and
                    // WriteMaterialArchive reads them back as line width, border colour and fill
                    // colour.
                    batch = new GeometryBuilder();
                    batch.modelId = colorKey;
                    batch.modelName = colorKey;
                    batch.elevation = transparency;
                    batch.maxPoint = color;
                    batch.minPoint = shadedColor;
                    this.materialBatches.Add(colorKey, batch);
                }
                // The first item with a given InstanceHashCode in this batch generates geometry.
                // Later items with the same hash reach the else branch and only add another placed
                // instance, so shared geometry is tessellated once.
                if (!batch.faceGroups.ContainsKey(item.InstanceHashCode))
                {
                    bool isPoints = geometry.PrimitiveTypes == PrimitiveTypes.Points;
                    // The display mode filter: PointCloud keeps only point geometry, Mesh keeps
                    // only non-point geometry, and line primitives are skipped in both modes
                    // below. A filtered item adds no faceGroups entry, so a later item with the
                    // same hash goes through these checks again.
                    bool skipNonPoints = (this.displayUnit == DisplayUnit.PointCloud) && !isPoints;
                    bool skipPoints = (this.displayUnit == DisplayUnit.Mesh) & isPoints;
                    if ((batch != null) && (geometry.PrimitiveTypes != PrimitiveTypes.Lines) && (geometry.PrimitiveCount > 0) && !skipNonPoints && !skipPoints)
                    {
                        PrimitiveMeshBuilder builder = new PrimitiveMeshBuilder();
                        builder.PrimitiveKind = this.displayUnit;
                        builder.IsTessellated = geometry.IsSolid;
                        // Both values come from the ratio spacing / scale. For example, spacing
                        // 0.5 and scale 2 give SearchRadius 0.25 and CellSize 4.
                        builder.SearchRadius = spacing / scale;
                        builder.CellSize = 1.0 / (spacing / scale);
                        builder.UnitScale = scale;
                        Autodesk.Navisworks.Api.Interop.ComApi.InwOaPath comPath = Autodesk.Navisworks.Api.ComApi.ComApiBridge.ToInwOaPath(item);
                        // Walks the COM fragments for this item's path and generates primitives
                        // only for fragments whose path array matches the item's path in length,
                        // bounds and every element.
                        foreach (Autodesk.Navisworks.Api.Interop.ComApi.InwOaFragment3 fragment in comPath.Fragments())
                        {
                            Array fragmentPath = (Array)fragment.path.ArrayData;
                            Array itemPath = (Array)comPath.ArrayData;
                            bool samePath = true;
                            if ((fragmentPath.GetLength(0) == itemPath.GetLength(0)) && (fragmentPath.GetLowerBound(0) == itemPath.GetLowerBound(0)) && (fragmentPath.GetUpperBound(0) == itemPath.GetUpperBound(0)))
                            {
                                for (int index = fragmentPath.GetLowerBound(0); index <= fragmentPath.GetLength(0); index++)
                                {
                                    int fragmentValue = (int)fragmentPath.GetValue(index);
                                    int itemValue = (int)itemPath.GetValue(index);
                                    if (fragmentValue != itemValue)
                                    {
                                        samePath = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                samePath = false;
                            }
                            if (samePath)
                            {
                                try
                                {
                                    // Once true, the flag stays true for the rest of the export.
                                    this.hasVertexColors = this.hasVertexColors ? this.hasVertexColors : (fragment.VertexProps != 0);
                                    // The fragment's local-to-world matrix has to be read before
                                    // GenerateSimplePrimitives, which streams normals and colours
                                    // into the builder.
                                    builder.ReadTransform(fragment.GetLocalToWorldMatrix());
                                    fragment.GenerateSimplePrimitives(Autodesk.Navisworks.Api.Interop.ComApi.nwEVertexProperty.eNORMAL | Autodesk.Navisworks.Api.Interop.ComApi.nwEVertexProperty.eCOLOR, builder);
                                }
                                catch (Exception ex)
                                {
                                    // A failure on one fragment is logged, and the loop moves on
                                    // to the next fragment with the same builder.
                                    Logger.LogFatal(StringResolver.ResolveString(194197202), ex);
                                }
                            }
                            // In point-cloud mode a builder holding more than 50,000,000 vertices
                            // is stored as its own MeshPart, keyed by its vertex count. A fresh
                            // builder with identical settings takes the remaining fragments, so no
                            // single part grows without limit.
                            if ((this.displayUnit == DisplayUnit.PointCloud) && (builder.Vertices.Count > 0x2faf080))
                            {
                                batch.faceGroups.Add(builder.Vertices.Count, new MeshPart(builder));
                                builder = new PrimitiveMeshBuilder();
                                builder.PrimitiveKind = this.displayUnit;
                                builder.IsTessellated = geometry.IsSolid;
                                builder.SearchRadius = spacing / scale;
                                builder.CellSize = 1.0 / (spacing / scale);
                                builder.UnitScale = scale;
                            }
                        }
                        Transform3D transform = item.Geometry.ActiveTransform;
                        Matrix4 matrix = this.ToMatrix(transform);
                        // The active transform is applied to the builder as a whole, in addition
                        // to the per-fragment matrices read above.
                        builder.SetWorldTransform(matrix);
                        // A negative determinant of the 3 by 3 linear part means the transform
                        // mirrors the geometry, and this is recorded per placed instance.
                        if (transform.Linear.Determinant() < 0.0)
                        {
                            mirrored = true;
                        }
                        // Registers the owning node if it is new and returns its 1-based index,
                        // which ties this geometry instance to a node in the exported XML.
                        int nodeIndex = this.GetNodeIndex(parentNode);
                        batch.faceGroups.Add(item.InstanceHashCode, new MeshPart(builder));
                        batch.faceGroups[item.InstanceHashCode].Instances.Add(new PlacedInstance(matrix, mirrored, nodeIndex));
                        // The edge-map flag is set before the mesh job is queued below, so
                        // BuildMesh sees it for DWG scopes.
                        if (scope.Equals(ExportScope.Dwg))
                        {
                            builder.RequiresEdgeMap = true;
                        }
                        if (this.displayUnit == DisplayUnit.Mesh)
                        {
                            // In Mesh mode, triangle building runs on the scheduler; BuildGeometry
                            // waits for all these jobs before batches are built.
                            this.scheduler.QueueWorkItem(new WaitCallback(state => builder.BuildMesh()));
                        }
                    }
                }
                else if (item.Geometry.PrimitiveCount > 0)
                {
                    // This is the repeated-instance path: it adds only a transform, a mirror flag
                    // and a node index to the MeshPart created by the first item with this hash.
                    int nodeIndex = this.GetNodeIndex(parentNode);
                    Transform3D transform = item.Geometry.ActiveTransform;
                    Matrix4 matrix = this.ToMatrix(transform);
                    if (transform.Linear.Determinant() < 0.0)
                    {
                        mirrored = true;
                    }
                    batch.faceGroups[item.InstanceHashCode].Instances.Add(new PlacedInstance(matrix, mirrored, nodeIndex));
                }
            }
            // Children always receive the current parentNode and scope, so a GUID-less child
            // attaches its geometry to the nearest ancestor that has a GUID.
            foreach (ModelItem child in item.Children)
            {
                this.TraverseItem(child, scale, spacing, scope, parentNode);
            }
        }
    }

    /// <summary>
    /// Copies the 3 by 3 linear part into the upper-left block and the translation into the fourth
    /// row, with the fourth column (0, 0, 0, 1). This is the row-vector layout in which a point
    /// times the matrix adds the translation last.
    /// </summary>
    private Matrix4 ToMatrix(Transform3D transform)
    {
        Matrix4 matrix = Matrix4.Identity();
        matrix.M11 = transform.Linear.Get(0, 0);
        matrix.M12 = transform.Linear.Get(0, 1);
        matrix.M13 = transform.Linear.Get(0, 2);
        matrix.M14 = 0.0;
        matrix.M21 = transform.Linear.Get(1, 0);
        matrix.M22 = transform.Linear.Get(1, 1);
        matrix.M23 = transform.Linear.Get(1, 2);
        matrix.M24 = 0.0;
        matrix.M31 = transform.Linear.Get(2, 0);
        matrix.M32 = transform.Linear.Get(2, 1);
        matrix.M33 = transform.Linear.Get(2, 2);
        matrix.M34 = 0.0;
        matrix.M41 = transform.Translation.X;
        matrix.M42 = transform.Translation.Y;
        matrix.M43 = transform.Translation.Z;
        matrix.M44 = 1.0;
        return matrix;
    }

    /// <summary>
    /// Fallback used only when traversal registered no nodes. A root node is created whose GUID is
    /// the MD5 hash of the model's file name; the 16-byte digest fits the Guid constructor exactly,
    /// so the same file name always gives the same GUID.
    /// </summary>
    private void AddModelRoot(Model model)
    {
        if (this.nodes.Count == 0)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(Path.GetFileName(model.FileName)));
                Guid id = new Guid(hash);
                ExportNode root = new ExportNode();
                root.Guid = id;
                root.DisplayName = Path.GetFileName(model.FileName);
                // ExportNode.ClassName starts as an empty string, so this check always falls back
                // to the root item's class display name here.
                if (string.IsNullOrEmpty(root.ClassName))
                {
                    root.ClassName = model.RootItem.ClassDisplayName;
                }
                // The class name must be in classIndices, because WriteExportXml looks up every
                // node's class there without checking.
                if (!this.classIndices.ContainsKey(root.ClassName))
                {
                    this.classIndices[root.ClassName] = this.classIndices.Count;
                }
                this.nodes.Add(id, root);
            }
        }
    }

    /// <summary>
    /// Maps a node to its 1-based export index. A null node gives 1. A known GUID returns its
    /// stored index. A new node is numbered count + 1 and then added, so the first registered node
    /// gets 1, the second 2, and so on.
    /// </summary>
    private int GetNodeIndex(ExportNode node)
    {
        int index = 1;
        if (node != null)
        {
            if (this.nodes.ContainsKey(node.Guid))
            {
                index = this.nodes[node.Guid].Index;
            }
            else
            {
                node.Index = this.nodes.Count + 1;
                this.nodes.Add(node.Guid, node);
                index = this.nodes.Count;
            }
        }
        return index;
    }

    /// <summary>
    /// Walks up through Parent until it reaches an item that carries a model, and returns that
    /// model's GUID.
    /// </summary>
    public Guid GetModelGuid(ModelItem item)
    {
        if (item.HasModel)
        {
            return item.Model.Guid;
        }
        return this.GetModelGuid(item.Parent);
    }

    /// <summary>
    /// Builds an ExportNode from the item's name, GUID, instance hash and a filtered set of
    /// property categories. It also records every class, unit and category it meets in the shared
    /// lookup dictionaries that WriteExportXml writes out.
    /// </summary>
    public ExportNode BuildNode(ModelItem item)
    {
        ExportNode node = new ExportNode();
        node.InstanceHash = item.InstanceHashCode;
        node.Guid = item.InstanceGuid;
        node.DisplayName = item.DisplayName;
        foreach (PropertyCategory category in item.PropertyCategories)
        {
            // Only a fixed set of category names, plus any category whose name starts with one
            // prefix, passes; every other category is skipped entirely.
            if ((category.Name != StringResolver.ResolveString(194197220))
                && (category.Name != StringResolver.ResolveString(194186505))
                && (category.Name != StringResolver.ResolveString(194197147))
                && !category.Name.StartsWith(StringResolver.ResolveString(194197181))
                && (category.Name != StringResolver.ResolveString(194197159))
                && (category.Name != StringResolver.ResolveString(194197070))
                && (category.Name != StringResolver.ResolveString(194197114))
                && (category.Name != StringResolver.ResolveString(194197089))
                && (category.Name != StringResolver.ResolveString(194196998))
                && (category.Name != StringResolver.ResolveString(194197036))
                && (category.Name != StringResolver.ResolveString(194195935)))
            {
                continue;
            }
            string prefix = string.Empty;
            // Properties in this one category get the category's display name and a separator
            // added in front of their names, which keeps them apart from same-named properties
            // elsewhere.
            if (category.Name == StringResolver.ResolveString(194197159))
            {
                prefix = category.DisplayName + StringResolver.ResolveString(194122593);
            }
            foreach (DataProperty property in category.Properties)
            {
                try
                {
                    if (category.Name == StringResolver.ResolveString(194197159))
                    {
                        // Inside that prefixed category, only properties whose names start with
                        // the given prefix are kept, and two specific names are excluded.
                        if (!property.Name.StartsWith(StringResolver.ResolveString(194197181)) || (property.Name == StringResolver.ResolveString(194195965)) || (property.Name == StringResolver.ResolveString(194195864)))
                        {
                            continue;
                        }
                    }
                    if (category.Name == StringResolver.ResolveString(194197036))
                    {
                        // This category drops properties whose names start with either of two
                        // prefixes.
                        if (property.Name.StartsWith(StringResolver.ResolveString(194195899)) || property.Name.StartsWith(StringResolver.ResolveString(194195797)))
                        {
                            continue;
                        }
                    }
                    // Each record starts with a null Value and Type None. Data types not handled
                    // in the switch, and the excluded names in the cases below, keep Value null,
                    // and such records are not added to the node.
                    PropertyRecord record = new PropertyRecord();
                    record.Name = prefix + property.DisplayName;
                    record.Value = null;
                    record.Type = PropertyRecord.DataType.None;
                    record.Category = category.DisplayName;
                    switch (property.Value.DataType)
                    {
                        case VariantDataType.Boolean:
                            if ((property.Name != StringResolver.ResolveString(194195831)) && (property.Name != StringResolver.ResolveString(194195740)))
                            {
                                record.Type = PropertyRecord.DataType.Boolean;
                                record.Value = property.Value.ToBoolean().ToString();
                            }
                            break;

                        case VariantDataType.DisplayString:
                            if ((property.Name != StringResolver.ResolveString(194195723)) && (property.Name != StringResolver.ResolveString(194195748)) && (property.Name != StringResolver.ResolveString(194195671)))
                            {
                                record.Type = PropertyRecord.DataType.String;
                                record.Value = property.Value.ToDisplayString();
                            }
                            break;

                        case VariantDataType.IdentifierString:
                            record.Type = PropertyRecord.DataType.String;
                            record.Value = property.Value.ToIdentifierString();
                            break;

                        case VariantDataType.Int32:
                            record.Type = PropertyRecord.DataType.Integer;
                            record.Value = property.Value.ToInt32().ToString();
                            break;

                        case VariantDataType.Double:
                            record.Type = PropertyRecord.DataType.Double;
                            // Double values are rounded to three decimals and formatted with the
                            // invariant culture, so 2.34567 is written as 2.346 regardless of the
                            // machine's locale.
                            record.Value = Math.Round(property.Value.ToAnyDouble(), 3).ToString(CultureInfo.InvariantCulture);
                            break;

                        case VariantDataType.DoubleAngle:
                        case VariantDataType.DoubleArea:
                            record.Type = PropertyRecord.DataType.Double;
                            record.Value = Math.Round(property.Value.ToAnyDouble(), 3).ToString(CultureInfo.InvariantCulture);
                            // Angles also call GetDisplayUnit, but it has no mapping for
                            // DoubleAngle, so their Unit is None; areas get a unit based on the
                            // document's unit setting.
                            record.Unit = this.GetDisplayUnit(property.Value.DataType, Autodesk.Navisworks.Api.Application.ActiveDocument.Units);
                            break;

                        case VariantDataType.DoubleLength:
                            record.Type = PropertyRecord.DataType.Double;
                            record.Value = Math.Round(property.Value.ToAnyDouble(), 3).ToString(CultureInfo.InvariantCulture);
                            record.Unit = this.GetDisplayUnit(property.Value.DataType, Autodesk.Navisworks.Api.Application.ActiveDocument.Units);
                            break;

                        case VariantDataType.DoubleVolume:
                            record.Type = PropertyRecord.DataType.Double;
                            record.Value = Math.Round(property.Value.ToAnyDouble(), 3).ToString(CultureInfo.InvariantCulture);
                            record.Unit = this.GetDisplayUnit(property.Value.DataType, Autodesk.Navisworks.Api.Application.ActiveDocument.Units);
                            break;

                        case VariantDataType.DateTime:
                            record.Type = PropertyRecord.DataType.String;
                            record.Value = property.Value.ToDateTime().ToString();
                            break;
                    }
                    // When the composed record name matches this name, the value becomes the
                    // node's class name. The prefix added above is part of the compared name.
                    if (record.Name == StringResolver.ResolveString(194195707))
                    {
                        node.ClassName = record.Value;
                    }
                    // The lookups below run before the null-value check, so excluded or
                    // unsupported properties still register their unit and category.
                    if (!this.unitIndices.ContainsKey(record.Unit))
                    {
                        this.unitIndices[record.Unit] = this.unitIndices.Count;
                    }
                    if (!string.IsNullOrWhiteSpace(record.Category) && !this.categoryIndices.ContainsKey(record.Category))
                    {
                        this.categoryIndices[record.Category] = this.categoryIndices.Count;
                    }
                    if (record.Value != null)
                    {
                        node.Properties.Add(record);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        // The name match is case-insensitive on the record side. When no such property exists, a
        // GUID property built from InstanceGuid is added so every node built here carries one.
        if (!node.Properties.Exists(record => record.Name.ToLower() == StringResolver.ResolveString(194197353)))
        {
            PropertyRecord guidRecord = new PropertyRecord();
            guidRecord.Type = PropertyRecord.DataType.String;
            guidRecord.Name = StringResolver.ResolveString(194195690);
            guidRecord.Value = GuidFormatter.GetComponentGuid(item.InstanceGuid);
            guidRecord.Category = StringResolver.ResolveString(194195608);
            node.Properties.Add(guidRecord);
        }
        // When no property supplied a class name, the item's class display name is used, and it is
        // then registered so the class lookup in WriteExportXml always finds it.
        if (string.IsNullOrEmpty(node.ClassName))
        {
            node.ClassName = item.ClassDisplayName;
        }
        if (!this.classIndices.ContainsKey(node.ClassName))
        {
            this.classIndices[node.ClassName] = this.classIndices.Count;
        }
        return node;
    }

    /// <summary>
    /// Builds the search that chooses which items WriteGeometryXml exports. Revit scope adds two
    /// separate condition groups, one on item type and one on a named property value. Ifc scope
    /// adds one item-type condition. Other scopes add no conditions. The search always covers the
    /// whole model from its root item down.
    /// </summary>
    private static ModelItemCollection FindExportItems(Model model, ExportScope scope)
    {
        Search search = new Search();
        switch (scope)
        {
            case ExportScope.Revit:
                search.SearchConditions.AddGroup(new List<SearchCondition>
                {
                    SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemType).EqualValue(VariantData.FromDisplayString(StringResolver.ResolveString(194195598)))
                });
                search.SearchConditions.AddGroup(new List<SearchCondition>
                {
                    SearchCondition.HasPropertyByDisplayName(StringResolver.ResolveString(194195608), StringResolver.ResolveString(194195645)).EqualValue(VariantData.FromDisplayString(StringResolver.ResolveString(194195631)))
                });
                break;

            case ExportScope.Ifc:
                search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemType).EqualValue(VariantData.FromDisplayString(StringResolver.ResolveString(194165540))));
                break;
        }
        ModelItemCollection scopeItems = new ModelItemCollection();
        scopeItems.Add(model.RootItem);
        search.Selection.CopyFrom(scopeItems);
        search.Locations = SearchLocations.DescendantsAndSelf;
        return search.FindAll(Autodesk.Navisworks.Api.Application.ActiveDocument, false);
    }

    /// <summary>
    /// Writes one XML element per found item that has geometry. Each element holds the item's GUID
    /// and name, for triangle geometry the lowest and highest heights and a footprint outline made
    /// of flat bottom triangles, the summed footprint area, and the properties of one named
    /// category. If the search finds nothing, the method returns before any file is written.
    /// </summary>
    public void WriteGeometryXml(Model model, ExportScope scope, string folder, double scale, Vector33 origin, double spacing)
    {
        ModelItemCollection items = FindExportItems(model, scope);
        if (items.Count == 0)
        {
            return;
        }
        XDocument document = new XDocument();
        XElement root = new XElement(StringResolver.ResolveString(194165011));
        root.SetAttributeValue(StringResolver.ResolveString(194195539), StringResolver.ResolveString(194185773));
        document.Add(root);
        foreach (ModelItem item in items)
        {
            if (item.Geometry == null)
            {
                continue;
            }
            XElement element = new XElement(StringResolver.ResolveString(194195520));
            root.Add(element);
            element.SetAttributeValue(StringResolver.ResolveString(194195579), item.InstanceGuid);
            element.SetAttributeValue(StringResolver.ResolveString(194173843), item.DisplayName);
            ModelGeometry geometry = item.Geometry;
            double area = 0.0;
            if ((geometry.PrimitiveCount > 0) && (geometry.PrimitiveTypes == PrimitiveTypes.Triangles))
            {
                Autodesk.Navisworks.Api.Interop.ComApi.InwOaPath comPath = Autodesk.Navisworks.Api.ComApi.ComApiBridge.ToInwOaPath(item);
                XElement outline = new XElement(StringResolver.ResolveString(194195557));
                foreach (Autodesk.Navisworks.Api.Interop.ComApi.InwOaFragment3 fragment in comPath.Fragments())
                {
                    // A fresh builder is used for each fragment and only normals are requested.
                    // The builder is built straight to triangles here instead of through the
                    // scheduler.
                    PrimitiveMeshBuilder builder = new PrimitiveMeshBuilder();
                    builder.SearchRadius = spacing / scale;
                    builder.CellSize = 1.0 / (spacing / scale);
                    builder.UnitScale = scale;
                    builder.ReadTransform(fragment.GetLocalToWorldMatrix());
                    fragment.GenerateSimplePrimitives(Autodesk.Navisworks.Api.Interop.ComApi.nwEVertexProperty.eNORMAL, builder);
                    builder.BuildTriangles();
                    // Translates the built mesh by the builder's Origin before vertices are read.
                    builder.MeshBuilder.Transform(Matrix4.CreateTranslation(builder.Origin));
                    List<int> indices = new List<int>();
                    Dictionary<long, int> seenTriangles = new Dictionary<long, int>();
                    foreach (TriangleMesh2.Triangle triangle in builder.MeshBuilder.GetTriangles())
                    {
                        int first = triangle.First();
                        int second = triangle.Second();
                        int third = triangle.Third();
                        // Degenerate triangles that reuse a vertex index are dropped before
                        // deduplication.
                        if ((first == second) || (second == third) || (first == third))
                        {
                            continue;
                        }
                        // Rotates the index triple cyclically so the smallest index comes first
                        // while the winding order is kept. For example, (5, 2, 7) becomes (2, 7,
                        // 5), and (7, 9, 3) becomes (3, 7, 9).
                        if (second < first)
                        {
                            int swap = first;
                            first = second;
                            second = third;
                            third = swap;
                            if (second < first)
                            {
                                swap = first;
                                first = second;
                                second = third;
                                third = swap;
                            }
                        }
                        else if (third < first)
                        {
                            int swap = first;
                            first = third;
                            third = second;
                            second = swap;
                        }
                        // The key packs the first index with the offsets of the other two. For (2,
                        // 7, 5): third minus first is 3, which becomes 3 << 16 = 196608; XOR with
                        // 5 gives 196613; the key is 2 + (196613 << 32). A repeated key skips the
                        // triangle. When IsTessellated is false a second pass stores the reversed
                        // winding (2, 5, 7) under its own key, so each face is written in both
                        // directions.
                        for (int pass = 0; pass < 2; pass++)
                        {
                            long key = third - first;
                            key = ((key >> 16) + ((key & 0xffffL) << 16)) ^ (second - first);
                            key = first + (key << 32);
                            int existing;
                            if (!seenTriangles.TryGetValue(key, out existing))
                            {
                                seenTriangles.Add(key, indices.Count);
                                indices.Add(first);
                                indices.Add(second);
                                indices.Add(third);
                            }
                            if ((pass == 1) || builder.IsTessellated)
                            {
                                break;
                            }
                            int reversed = second;
                            second = third;
                            third = reversed;
                        }
                    }
                    Vector33[] points = new Vector33[builder.MeshBuilder.VertexCount()];
                    List<Point2D> footprint = new List<Point2D>();
                    double[] heights = new double[builder.MeshBuilder.VertexCount()];
                    for (int vertex = 0; vertex < builder.MeshBuilder.VertexCount(); vertex++)
                    {
                        // Axes are rotated so that model (X, Y, Z) becomes (Y, Z, X) relative to
                        // the same rotated origin. The result is scaled and its new Z is negated,
                        // so model Z becomes height. For example, vertex (10, 20, 3) with origin
                        // (0, 0, 1) and scale 2 gives (40, 4, -20), with height 4.
                        Vector33 point = (new Vector33(builder.MeshBuilder.GetVertex(vertex).Y, builder.MeshBuilder.GetVertex(vertex).Z, builder.MeshBuilder.GetVertex(vertex).X) - new Vector33(origin.Y, origin.Z, origin.X)) * scale;
                        point.Z = -point.Z;
                        points[vertex] = point;
                        heights[vertex] = point.Y;
                    }
                    double minHeight = heights.Min();
                    element.SetAttributeValue(StringResolver.ResolveString(194195477), minHeight.ToString(StringResolver.ResolveString(194195456), CultureInfo.InvariantCulture));
                    double maxHeight = heights.Max();
                    element.SetAttributeValue(StringResolver.ResolveString(194195508), maxHeight.ToString(StringResolver.ResolveString(194195456), CultureInfo.InvariantCulture));
                    Vector33 up = new Vector33(0.0, 1.0, 0.0);
                    for (int index = 0; index < indices.Count; index += 3)
                    {
                        int i0 = indices[index];
                        int i1 = indices[index + 1];
                        int i2 = indices[index + 2];
                        Vector33 p0 = new Vector33(points[i0].X, points[i0].Y, points[i0].Z);
                        Vector33 p1 = new Vector33(points[i1].X, points[i1].Y, points[i1].Z);
                        Vector33 p2 = new Vector33(points[i2].X, points[i2].Y, points[i2].Z);
                        // Only triangles lying exactly at the lowest height are footprint
                        // candidates. The float equality test means a bottom face that is only
                        // nearly flat is not picked up.
                        if ((p0.Y == p1.Y) && (p0.Y == p2.Y) && (p1.Y == p2.Y) && (p0.Y == minHeight))
                        {
                            Vector33 edge1 = p1 - p0;
                            Vector33 edge2 = p2 - p0;
                            Vector33 normal = Vector33.Cross(edge1, edge2);
                            normal.Normalize();
                            double facing = Vector33.Dot(normal, up);
                            // When IsTessellated is true, a flat triangle is kept if it faces up
                            // or down. Otherwise each face exists in both windings, so requiring
                            // an upward normal (dot product above 0.9) keeps exactly one copy.
                            if (builder.IsTessellated)
                            {
                                if (Math.Abs(facing) > 0.9)
                                {
                                    // The footprint is taken in plan, using X and the flipped Z.
                                    // Each triangle adds three consecutive points, and the area
                                    // loop below relies on this grouping.
                                    footprint.Add(new Point2D(p0.X, p0.Z));
                                    footprint.Add(new Point2D(p1.X, p1.Z));
                                    footprint.Add(new Point2D(p2.X, p2.Z));
                                }
                            }
                            else if (facing > 0.9)
                            {
                                footprint.Add(new Point2D(p0.X, p0.Z));
                                footprint.Add(new Point2D(p1.X, p1.Z));
                                footprint.Add(new Point2D(p2.X, p2.Z));
                            }
                        }
                    }
                    List<string> coordinates = new List<string>();
                    for (int index = 0; index < footprint.Count; index++)
                    {
                        coordinates.Add(footprint[index].X.ToString(StringResolver.ResolveString(194195456), CultureInfo.InvariantCulture) + StringResolver.ResolveString(194124238) + footprint[index].Y.ToString(StringResolver.ResolveString(194195456), CultureInfo.InvariantCulture));
                    }
                    outline.SetAttributeValue(StringResolver.ResolveString(194195495), string.Join(StringResolver.ResolveString(194124230), coordinates));
                    element.Add(outline);
                    // Half the absolute 2D cross product of two triangle sides gives that
                    // triangle's area. For example, (0,0), (2,0), (0,3) gives sides (2,0) and
                    // (0,3) and an area of 3. The sum builds up across all fragments of the item.
                    for (int index = 0; index < footprint.Count; index += 3)
                    {
                        Point2D side1 = footprint[index + 1] - footprint[index];
                        Point2D side2 = footprint[index + 2] - footprint[index];
                        area += Math.Abs((-side1.Y * side2.X) + (side1.X * side2.Y)) * 0.5;
                    }
                }
            }
            foreach (PropertyCategory category in item.PropertyCategories)
            {
                // Only the category with this display name is copied. The area attribute and the
                // name-keyed attribute below are added only when such a category exists.
                if (category.DisplayName == StringResolver.ResolveString(194195608))
                {
                    foreach (DataProperty property in category.Properties)
                    {
                        try
                        {
                            PropertyRecord record = new PropertyRecord();
                            record.Name = property.DisplayName;
                            record.Value = null;
                            record.Type = PropertyRecord.DataType.None;
                            double number;
                            switch (property.Value.DataType)
                            {
                                case VariantDataType.Boolean:
                                    record.Type = PropertyRecord.DataType.Boolean;
                                    record.Value = property.Value.ToBoolean().ToString();
                                    break;

                                case VariantDataType.DisplayString:
                                    record.Type = PropertyRecord.DataType.String;
                                    record.Value = property.Value.ToDisplayString();
                                    break;

                                case VariantDataType.IdentifierString:
                                    record.Type = PropertyRecord.DataType.String;
                                    record.Value = property.Value.ToIdentifierString();
                                    break;

                                case VariantDataType.Int32:
                                    record.Type = PropertyRecord.DataType.Integer;
                                    record.Value = property.Value.ToInt32().ToString();
                                    break;

                                case VariantDataType.Double:
                                    record.Type = PropertyRecord.DataType.Double;
                                    // Plain doubles and angles use the current culture's ToString
                                    // here, unlike the invariant-culture formatting used for
                                    // areas, lengths and volumes.
                                    number = property.Value.ToDouble();
                                    record.Value = number.ToString();
                                    break;

                                case VariantDataType.DoubleAngle:
                                    record.Type = PropertyRecord.DataType.Double;
                                    number = property.Value.ToDoubleAngle();
                                    record.Value = number.ToString();
                                    break;

                                case VariantDataType.DoubleArea:
                                    record.Type = PropertyRecord.DataType.Double;
                                    // The area is multiplied by 0.09290304 and rounded to three
                                    // decimals, so 100 becomes 9.29.
                                    number = Math.Round(property.Value.ToDoubleArea() * 0.09290304, 3);
                                    record.Value = number.ToString(StringResolver.ResolveString(194195456), CultureInfo.InvariantCulture);
                                    break;

                                case VariantDataType.DoubleLength:
                                    record.Type = PropertyRecord.DataType.Double;
                                    // The length is divided by 3.2808 and rounded to three
                                    // decimals, so 10 becomes 3.048.
                                    number = Math.Round(property.Value.ToDoubleLength() / 3.2808, 3);
                                    record.Value = number.ToString(StringResolver.ResolveString(194195456), CultureInfo.InvariantCulture);
                                    break;

                                case VariantDataType.DoubleVolume:
                                    record.Type = PropertyRecord.DataType.Double;
                                    number = property.Value.ToDoubleVolume();
                                    record.Value = number.ToString(StringResolver.ResolveString(194195456), CultureInfo.InvariantCulture);
                                    break;

                                case VariantDataType.DateTime:
                                    record.Type = PropertyRecord.DataType.String;
                                    record.Value = property.Value.ToDateTime().ToString();
                                    break;

                                case VariantDataType.NamedConstant:
                                    record.Type = PropertyRecord.DataType.String;
                                    record.Value = property.Value.ToNamedConstant().ToString();
                                    break;

                                case VariantDataType.Point3D:
                                    record.Type = PropertyRecord.DataType.Double;
                                    record.Value = property.Value.ToPoint3D().ToString();
                                    break;
                            }
                            if (record.Value != null)
                            {
                                XElement attribute = new XElement(StringResolver.ResolveString(194196436));
                                attribute.SetAttributeValue(StringResolver.ResolveString(194173843), record.Name);
                                attribute.SetAttributeValue(StringResolver.ResolveString(194119957), record.Value);
                                element.Add(attribute);
                            }
                            // One specific property is also copied as an attribute on the item
                            // element, using the property's own display name as the attribute
                            // name.
                            if (record.Name == StringResolver.ResolveString(194154798))
                            {
                                element.SetAttributeValue(record.Name, record.Value);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // The computed footprint area, rounded to three decimals, is added only when
                    // no attribute of that name already exists. The attribute checked next gets an
                    // empty value when no property supplied it, so every element in this category
                    // carries both attributes.
                    if (element.Attribute(StringResolver.ResolveString(194196427)) == null)
                    {
                        element.SetAttributeValue(StringResolver.ResolveString(194196427), Math.Round(area, 3));
                    }
                    if (element.Attribute(StringResolver.ResolveString(194154798)) == null)
                    {
                        element.SetAttributeValue(StringResolver.ResolveString(194154798), string.Empty);
                    }
                }
            }
            this.ItemCount++;
        }
        // The document is saved once, after all items, under a fixed file name in the given
        // folder.
        document.Save(Path.Combine(folder, StringResolver.ResolveString(194196478)));
    }

    /// <summary>
    /// Runs WriteExportXml on a thread-pool thread with the target file path as its state, and
    /// blocks the caller until the worker sets exportDone after saving.
    /// </summary>
    public void StartExport(string folder)
    {
        ThreadPool.QueueUserWorkItem(new WaitCallback(this.WriteExportXml), Path.Combine(folder, StringResolver.ResolveString(194196462)));
        this.exportDone.WaitOne();
    }

    /// <summary>
    /// Writes the node file in two parts. First come four lookup tables: data types, class indices,
    /// unit indices and category indices. Then comes one element per registered node with its
    /// properties and attributes. Property records point at the lookup tables through numeric ids,
    /// not repeated strings.
    /// </summary>
    public void WriteExportXml(object state)
    {
        this.exportDone.Reset();
        XDocument document = new XDocument();
        XElement root = new XElement(StringResolver.ResolveString(194165011));
        document.Add(root);
        XElement lookups = new XElement(StringResolver.ResolveString(194196379));
        root.Add(lookups);
        for (int table = 0; table < 4; table++)
        {
            XElement tableElement = new XElement(StringResolver.ResolveString(194196367));
            lookups.Add(tableElement);
            // The table name is chosen by position from a four-entry array, so the order of this
            // array must match the table == 0, 1, 2 and else branches below.
            tableElement.SetAttributeValue(StringResolver.ResolveString(194120453), new string[] { StringResolver.ResolveString(194196354), StringResolver.ResolveString(194196396), StringResolver.ResolveString(194196387), StringResolver.ResolveString(194196297) }[table]);
            if (table == 0)
            {
                // The data-type table lists every PropertyRecord.DataType value by name and
                // number, so it stays in line with the numeric type attribute written on each
                // property.
                foreach (PropertyRecord.DataType type in (PropertyRecord.DataType[])Enum.GetValues(typeof(PropertyRecord.DataType)))
                {
                    XElement entry = new XElement(StringResolver.ResolveString(194179141));
                    tableElement.Add(entry);
                    entry.SetAttributeValue(StringResolver.ResolveString(194179191), type.ToString());
                    entry.SetAttributeValue(StringResolver.ResolveString(194123649), (int)type);
                }
            }
            else if (table == 1)
            {
                foreach (KeyValuePair<string, int> pair in this.classIndices)
                {
                    XElement entry = new XElement(StringResolver.ResolveString(194179141));
                    tableElement.Add(entry);
                    entry.SetAttributeValue(StringResolver.ResolveString(194179191), this.StripInvalidXmlChars(pair.Key));
                    entry.SetAttributeValue(StringResolver.ResolveString(194123649), pair.Value);
                }
            }
            else if (table == 2)
            {
                foreach (KeyValuePair<UnitType, int> pair in this.unitIndices)
                {
                    XElement entry = new XElement(StringResolver.ResolveString(194179141));
                    tableElement.Add(entry);
                    entry.SetAttributeValue(StringResolver.ResolveString(194179191), pair.Key.ToString());
                    entry.SetAttributeValue(StringResolver.ResolveString(194123649), pair.Value);
                }
            }
            else
            {
                foreach (KeyValuePair<string, int> pair in this.categoryIndices)
                {
                    XElement entry = new XElement(StringResolver.ResolveString(194179141));
                    tableElement.Add(entry);
                    entry.SetAttributeValue(StringResolver.ResolveString(194179191), pair.Key.ToString());
                    entry.SetAttributeValue(StringResolver.ResolveString(194123649), pair.Value);
                }
            }
        }
        XElement nodesElement = new XElement(StringResolver.ResolveString(194196349));
        root.Add(nodesElement);
        int index = 0;
        foreach (KeyValuePair<Guid, ExportNode> pair in this.nodes)
        {
            ExportNode node = pair.Value;
            XElement nodeElement = new XElement(StringResolver.ResolveString(194179141));
            nodesElement.Add(nodeElement);
            foreach (PropertyRecord record in node.Properties)
            {
                // Properties whose value is exactly the empty string are left out; values that are
                // not empty are written after invalid XML characters are removed.
                if (!(record.Value == string.Empty))
                {
                    XElement propertyElement = new XElement(StringResolver.ResolveString(194184596));
                    nodeElement.Add(propertyElement);
                    propertyElement.SetAttributeValue(StringResolver.ResolveString(194179191), this.StripInvalidXmlChars(record.Name));
                    propertyElement.SetAttributeValue(StringResolver.ResolveString(194165234), this.StripInvalidXmlChars(record.Value));
                    propertyElement.SetAttributeValue(StringResolver.ResolveString(194196332), (int)record.Type);
                    if (record.Unit != UnitType.None)
                    {
                        // The unit index is looked up without a check. This works because
                        // BuildNode registers every record's unit, and the attribute is skipped
                        // for None.
                        propertyElement.SetAttributeValue(StringResolver.ResolveString(194196320), this.unitIndices[record.Unit]);
                    }
                    if (!string.IsNullOrWhiteSpace(record.Category) && this.categoryIndices.ContainsKey(record.Category))
                    {
                        propertyElement.SetAttributeValue(StringResolver.ResolveString(194196250), this.categoryIndices[record.Category]);
                    }
                }
            }
            // The written index is the node's position in enumeration order plus one, which gives
            // the same 1-based numbering as GetNodeIndex for nodes added in traversal order.
            nodeElement.SetAttributeValue(StringResolver.ResolveString(194179183), index + 1);
            nodeElement.SetAttributeValue(StringResolver.ResolveString(194179197), this.classIndices[node.ClassName]);
            // The id attribute uses the GUID, falling back to the instance hash when the GUID is
            // empty.
            nodeElement.SetAttributeValue(StringResolver.ResolveString(194165720), node.Guid.Equals(Guid.Empty) ? node.InstanceHash.ToString() : node.Guid.ToString());
            nodeElement.SetAttributeValue(StringResolver.ResolveString(194179191), this.StripInvalidXmlChars(node.DisplayName));
            index++;
        }
        // The document is saved unformatted before the signal is set, so StartExport returns only
        // after the file is on disk.
        document.Save((string)state, System.Xml.Linq.SaveOptions.DisableFormatting);
        this.exportDone.Set();
    }

    /// <summary>
    /// Keeps only characters that XmlConvert.IsXmlChar accepts. Each char is tested on its own, so
    /// both halves of a surrogate pair fail the test and are dropped along with control characters.
    /// </summary>
    private string StripInvalidXmlChars(string text)
    {
        return new string((from ch in text.ToArray<char>()
                           where XmlConvert.IsXmlChar(ch)
                           select ch).ToArray<char>());
    }

    /// <summary>
    /// Writes one element per batch, holding its material style and geometry accessor, into an
    /// ASCII XML stream. The binary data goes into a shared buffer, and both are packed into an
    /// archive at path plus a fixed suffix.
    /// </summary>
    private void WriteMaterialArchive(string path)
    {
        using (BufferWriter.BufferStream buffer = new BufferWriter.BufferStream(false))
        {
            MemoryStream stream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(stream, Encoding.ASCII);
            writer.WriteStartDocument();
            writer.WriteStartElement(StringResolver.ResolveString(194125137));
            foreach (GeometryBuilder batch in this.materialBatches.Values)
            {
                // Polls each batch's completion signal once a second. The batch Build jobs queued
                // in BuildGeometry must finish before triangle counts and output can be read.
                while (!batch.completed.WaitOne(1000))
                {
                }
                this.PrimitiveTotal += batch.triangleCount;
                ThemeStyle style = new ThemeStyle();
                style.Name = batch.modelName;
                // Reads back the fields TraverseItem set on the batch: transparency becomes the
                // line width, the colour the border and the 20-percent colour the fill, each
                // channel scaled to 0 to 255. The text colour is a fixed grey.
                style.LineWidth = (float)batch.elevation;
                style.BorderColor = System.Drawing.Color.FromArgb((int)(batch.maxPoint.X * 255.0), (int)(batch.maxPoint.Y * 255.0), (int)(batch.maxPoint.Z * 255.0));
                style.FillColor = System.Drawing.Color.FromArgb((int)(batch.minPoint.X * 255.0), (int)(batch.minPoint.Y * 255.0), (int)(batch.minPoint.Z * 255.0));
                style.TextColor = System.Drawing.Color.FromArgb(128, 128, 128);
                writer.WriteStartElement(StringResolver.ResolveString(194118757));
                writer.WriteAttributeString(StringResolver.ResolveString(194120453), batch.modelName);
                style.WriteXml(writer);
                batch.output.WriteAccessor(writer, buffer, default(int?));
                writer.WriteEndElement();
            }
            // The buffer's stream list is written after all batch elements and before the root
            // element closes.
            BufferWriter.WriteStreamList(writer, buffer);
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            ModelXmlCodec.WriteArchive(buffer, stream, path + StringResolver.ResolveString(194161895), false);
        }
    }

    /// <summary>
    /// Flattens every vertex of every face group in every batch into one scaled point list. Placed
    /// instances are not expanded, so each MeshPart's vertices appear once.
    /// </summary>
    private List<ColoredPoint> BuildColoredPoints(double scale)
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();
        List<ColoredPoint> points = new List<ColoredPoint>();
        foreach (GeometryBuilder batch in this.materialBatches.Values)
        {
            foreach (MeshPart part in batch.faceGroups.Values)
            {
                for (int index = 0; index < part.Geometry.Vertices.Count; index++)
                {
                    Vector33 position = part.Geometry.Vertices[index] * scale;
                    Vector33? color = null;
                    if (this.hasVertexColors)
                    {
                        Vector33 raw = part.Geometry.Colors[index];
                        // Each colour channel outside the range 0 to 1 is replaced with 0, not
                        // clamped to the nearest bound. For example, (1.2, 0.5, -0.1) becomes (0,
                        // 0.5, 0). Points keep a null colour when no fragment reported vertex
                        // colours.
                        color = new Vector33((raw.X >= 0.0 && raw.X <= 1.0) ? raw.X : 0.0, (raw.Y >= 0.0 && raw.Y <= 1.0) ? raw.Y : 0.0, (raw.Z >= 0.0 && raw.Z <= 1.0) ? raw.Z : 0.0);
                    }
                    points.Add(new ColoredPoint(position, color));
                }
            }
        }
        return points;
    }

    /// <summary>
    /// Ordering matters here. All BuildMesh jobs from traversal are waited on first, then one Build
    /// job per batch is queued, and WriteMaterialArchive waits for each of them. After that,
    /// vertices from all batches are merged into a deduplicated point list for the bounds.
    /// </summary>
    private void BuildGeometry(string path, double scale, Vector33 offset, out string boundsA, out string boundsB)
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();
        ScaledValue settings = new ScaledValue();
        settings.Scale = scale;
        settings.Info = offset;
        while (!this.scheduler.WaitAll(1000))
        {
        }
        foreach (GeometryBuilder batch in this.materialBatches.Values)
        {
            // The lambda captures the loop variable batch. With foreach in C# 5 and later, each
            // iteration gets its own variable, so each job builds its own batch.
            this.scheduler.QueueWorkItem(new WaitCallback(state => batch.Build(settings)));
        }
        this.WriteMaterialArchive(path);
        List<System.Numerics.Vector3> points = new List<System.Numerics.Vector3>();
        HashSet<QuantizedVertex> seen = new HashSet<QuantizedVertex>();
        foreach (GeometryBuilder batch in this.materialBatches.Values)
        {
            System.Numerics.Vector3[] vertices = batch.output.Vertices.Select(vertex => new System.Numerics.Vector3(vertex.FloatX, vertex.FloatY, vertex.FloatZ)).ToArray<System.Numerics.Vector3>();
            // Resolution 1 snaps vertices to whole-unit cells. The seen set is shared across
            // batches, so a cell occupied by several batches contributes only one point to the
            // bounds.
            this.AddQuantizedPoints(vertices, points, 1f, seen);
        }
        // The offset is scaled like the geometry before it is used for the second bounds string.
        Vector33 scaledOffset = new Vector33(offset.X * scale, offset.Y * scale, offset.Z * scale);
        this.ComputeBounds(points, scaledOffset, 0.5, out boundsA, out boundsB);
    }

    /// <summary>
    /// Finds an oriented box around the points by trying rotations about Y from 0 up to π/2 in
    /// steps of 0.1 radians, 16 angles in all. It keeps the angle whose plan rectangle has the
    /// smallest area. The result is returned as two strings, one in local axes and one shifted by
    /// offset and turned a further quarter turn.
    /// </summary>
    private void ComputeBounds(List<System.Numerics.Vector3> points, Vector33 offset, double margin, out string first, out string second)
    {
        Vector33 center = default(Vector33);
        double bestAngle = 0.0;
        double bestWidth = double.MaxValue;
        double bestDepth = double.MaxValue;
        for (float angle = 0f; angle < 1.5707963267948966; angle += 0.1f)
        {
            // Points are rotated by the negative angle so the rectangle is axis-aligned in the
            // rotated frame. The rectangle centre is then rotated back by the positive angle to
            // world space.
            Matrix4 rotation = Matrix4.RotationY(-angle);
            Point2D min = new Point2D(3.4028234663852886E+38, 3.4028234663852886E+38);
            Point2D max = new Point2D(-3.4028234663852886E+38, -3.4028234663852886E+38);
            foreach (System.Numerics.Vector3 point in points)
            {
                Vector33 rotated = rotation.TransformPoint(new Vector33(point.X, point.Y, point.Z));
                if (rotated.X < min.X)
                {
                    min.X = rotated.X;
                }
                // The Point2D Y slot holds the rotated Z coordinate, so min and max describe the
                // plan rectangle in X and Z.
                if (rotated.Z < min.Y)
                {
                    min.Y = rotated.Z;
                }
                if (rotated.X > max.X)
                {
                    max.X = rotated.X;
                }
                if (rotated.Z > max.Y)
                {
                    max.Y = rotated.Z;
                }
            }
            double width = max.X - min.X;
            double depth = max.Y - min.Y;
            // A strictly smaller area is required to replace the best box, so the earliest angle
            // wins on a tie. For example, an axis-aligned 4 by 2 footprint is kept at angle 0 with
            // area 8.
            if ((width * depth) < (bestWidth * bestDepth))
            {
                bestWidth = width;
                bestDepth = depth;
                bestAngle = angle;
                center = Matrix4.RotationY(angle).TransformPoint(new Vector33((min.X + max.X) / 2.0, 0.0, (min.Y + max.Y) / 2.0));
            }
        }
        double maxY = double.MinValue;
        double minY = double.MaxValue;
        foreach (System.Numerics.Vector3 point in points)
        {
            if (point.Y < minY)
            {
                minY = point.Y;
            }
            if (point.Y > maxY)
            {
                maxY = point.Y;
            }
        }
        // Height is handled apart from the rotation search, using the plain Y range of all points.
        center.Y = (maxY + minY) / 2.0;
        Vector33 size;
        // The longer horizontal side is always reported first. When depth is larger the sides are
        // swapped and a quarter turn is added to the angle, so the box keeps the same orientation.
        if (bestWidth >= bestDepth)
        {
            size = new Vector33(bestWidth, maxY - minY, bestDepth);
        }
        else
        {
            size = new Vector33(bestDepth, maxY - minY, bestWidth);
            bestAngle += 1.5707963705062866;
        }
        // The margin is added once to each full dimension, not to each side. With margin 0.5, a 4
        // by 3 by 2 box becomes 4.5 by 3.5 by 2.5.
        size += new Vector33(margin, margin, margin);
        // With no points the min/max values are still at their sentinel values, so the size is
        // replaced by Vector33.Zero(). The centre stays at default and the angle stays at 0.
        if (points.Count == 0)
        {
            size = Vector33.Zero();
        }
        first = StringResolver.ResolveString(194196236) + center.Format(StringResolver.ResolveString(194196272)) + StringResolver.ResolveString(194196260) + size.Format(StringResolver.ResolveString(194196272)) + StringResolver.ResolveString(194196187) + bestAngle.ToString(StringResolver.ResolveString(194196272), CultureInfo.InvariantCulture) + StringResolver.ResolveString(194196166);
        // For the second string, the offset's axes are rotated like the geometry's, (X, Y, Z) to
        // (Y, Z, X). It is added to the centre, and the sum is rotated a quarter turn about Y, and
        // the angle is turned by the same quarter turn.
        center = Matrix4.RotationY(1.5707963267948966).TransformPoint(new Vector33(offset.Y, offset.Z, offset.X) + center);
        bestAngle += 1.5707963267948966;
        second = StringResolver.ResolveString(194196236) + center.Format(StringResolver.ResolveString(194196272)) + StringResolver.ResolveString(194196260) + size.Format(StringResolver.ResolveString(194196272)) + StringResolver.ResolveString(194196187) + bestAngle.ToString(StringResolver.ResolveString(194196272), CultureInfo.InvariantCulture) + StringResolver.ResolveString(194196166);
    }

    /// <summary>
    /// Maps a dimensioned data type and the document's length unit to a UnitType. For example,
    /// DoubleArea with Feet gives DUT_SQUARE_FEET. Any other data type or unit falls through to
    /// None.
    /// </summary>
    public UnitType GetDisplayUnit(VariantDataType dataType, Units units)
    {
        switch (dataType)
        {
            case VariantDataType.DoubleLength:
                switch (units)
                {
                    case Units.Centimeters:
                        return UnitType.DUT_CENTIMETERS;
                    case Units.Feet:
                        return UnitType.DUT_DECIMAL_FEET;
                    case Units.Inches:
                        return UnitType.DUT_DECIMAL_INCHES;
                    case Units.Meters:
                        return UnitType.DUT_METERS;
                    case Units.Millimeters:
                        return UnitType.DUT_MILLIMETERS;
                }
                break;

            case VariantDataType.DoubleArea:
                switch (units)
                {
                    case Units.Centimeters:
                        return UnitType.DUT_SQUARE_CENTIMETERS;
                    case Units.Feet:
                        return UnitType.DUT_SQUARE_FEET;
                    case Units.Inches:
                        return UnitType.DUT_SQUARE_INCHES;
                    case Units.Meters:
                        return UnitType.DUT_SQUARE_METERS;
                    case Units.Millimeters:
                        return UnitType.DUT_SQUARE_MILLIMETERS;
                }
                break;

            case VariantDataType.DoubleVolume:
                switch (units)
                {
                    case Units.Centimeters:
                        return UnitType.DUT_CUBIC_CENTIMETERS;
                    case Units.Feet:
                        return UnitType.DUT_CUBIC_FEET;
                    case Units.Inches:
                        return UnitType.DUT_CUBIC_INCHES;
                    case Units.Meters:
                        return UnitType.DUT_CUBIC_METERS;
                    case Units.Millimeters:
                        return UnitType.DUT_CUBIC_MILLIMETERS;
                }
                break;
        }
        return UnitType.None;
    }

    /// <summary>
    /// Adds vertices to points, removing near duplicates through a grid of size 1 / resolution. A
    /// resolution of 0 copies every vertex unchanged, with no deduplication.
    /// </summary>
    private void AddQuantizedPoints(System.Numerics.Vector3[] vertices, List<System.Numerics.Vector3> points, float resolution, HashSet<QuantizedVertex> seen)
    {
        if (resolution == 0f)
        {
            foreach (System.Numerics.Vector3 vertex in vertices)
            {
                points.Add(new System.Numerics.Vector3(vertex.X, vertex.Y, vertex.Z));
            }
            return;
        }
        foreach (System.Numerics.Vector3 vertex in vertices)
        {
            // The int cast truncates toward zero. At resolution 1, (2.7, -0.4, 5.0) maps to cell
            // (2, 0, 5), and a later (2.2, 0.3, 5.9) hits the same cell and is skipped. The point
            // stored is the cell corner, not the original vertex.
            QuantizedVertex quantized = new QuantizedVertex
            {
                X = (int)(vertex.X * resolution),
                Y = (int)(vertex.Y * resolution),
                Z = (int)(vertex.Z * resolution)
            };
            if (!seen.Contains(quantized))
            {
                seen.Add(quantized);
                points.Add(new System.Numerics.Vector3(quantized.X / resolution, quantized.Y / resolution, quantized.Z / resolution));
            }
        }
    }

    /// <summary>
    /// Per-item record written by WriteExportXml. Index is the 1-based number given by
    /// GetNodeIndex. ClassName starts empty so the fallbacks in BuildNode and AddModelRoot take
    /// effect, and it must end up as a key in classIndices.
    /// </summary>
    public sealed class ExportNode
    {
        /// <summary>
        /// Written as the node's id when Guid is empty.
        /// </summary>
        public int InstanceHash;
        public string DisplayName;
        public int Index;
        public Guid Guid;
        public string ClassName = string.Empty;
        public List<PropertyRecord> Properties = new List<PropertyRecord>();
    }

    /// <summary>
    /// Hash-set key for a grid cell. As a struct without overrides, it uses value-type equality
    /// across its three fields.
    /// </summary>
    private struct QuantizedVertex
    {
        public int X;
        public int Y;
        public int Z;
    }

    /// <summary>
    /// Names are written verbatim in the units lookup table through ToString, so renaming a member
    /// changes the exported text.
    /// </summary>
    public enum UnitType
    {
        None = 0,
        DUT_METERS = 1,
        DUT_CENTIMETERS = 2,
        DUT_MILLIMETERS = 3,
        DUT_DECIMAL_FEET = 4,
        DUT_DECIMAL_INCHES = 5,
        DUT_SQUARE_FEET = 6,
        DUT_SQUARE_METERS = 7,
        DUT_CUBIC_FEET = 8,
        DUT_CUBIC_METERS = 9,
        DUT_PERCENTAGE = 10,
        DUT_SQUARE_INCHES = 11,
        DUT_SQUARE_CENTIMETERS = 12,
        DUT_SQUARE_MILLIMETERS = 13,
        DUT_CUBIC_INCHES = 14,
        DUT_CUBIC_CENTIMETERS = 15,
        DUT_CUBIC_MILLIMETERS = 16
    }

    /// <summary>
    /// A struct, so a record copied into a list is separate from the local it was built in; fields
    /// not assigned keep their defaults, which leaves Unit as None.
    /// </summary>
    public struct PropertyRecord
    {
        public DataType Type;
        public UnitType Unit;
        public string Category;
        public string Name;
        public string Value;

        /// <summary>
        /// The numeric values are written both as each property's type attribute and in the
        /// data-type lookup table, so they must stay stable for readers of the exported file.
        /// </summary>
        public enum DataType
        {
            None = 0,
            Integer = 1,
            Double = 2,
            String = 3,
            Boolean = 4
        }
    }
}
