/*
 * Adapts an open Navisworks Document to IProjectDataProvider. GetViewports turns each model that
 * has a geometry node into a ModelRecord, which carries its item names and an offset derived from
 * the center of its geometry's bounding box. GetModels finds level items by property search,
 * matches their source file names to grid systems and emits one FileKind per grid level. The other
 * members either read plain document data (file name, property names, per-model property values)
 * or return fixed results: one preset drawing, empty lists, empty strings or null. Every member
 * reads the document given to the constructor.
 */
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Shared.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

public sealed class NavisworksDataSource : IProjectDataProvider
{
	public NavisworksDataSource(Document doc)
	{
		this.m_document = doc;
	}

	public List<ModelRecord> GetViewports()
	{
		List<ModelRecord> list = new List<ModelRecord>();
		DocumentGuard.vav(this.m_document, ResourceStringCache.GetString(-1250916786));
		// The factor from UnitConverter.ftz for the document's units scales both the model centers
		// here and the level elevations in GetModels.
		double unitsToMeters = UnitConverter.ftz(this.m_document.Units);
		Vector32.ige();
		foreach (Model model in this.m_document.Models)
		{
			if (NavisworksExporter.HasGeometryNode(model.RootItem))
			{
				List<ModelItemRecord> modelItemCategories = this.GetModelItemCategories(model);
				Point3D point3D = NavisworksExporter.FindGeometryItem(model.RootItem).BoundingBox().Center;
				// The (long) cast truncates toward zero before scaling, so an X of 12.7 becomes 12
				// and an X of -3.4 becomes -3.
				Vector32 vec = new Vector32((double)(long)point3D.X, (double)(long)point3D.Y, (double)(long)point3D.Z);
				Vector3D vector3D = new Vector3D(vec.X, vec.Y, vec.Z).Multiply(unitsToMeters);
				// The components are reordered to (Y, Z, X) and negated: with a factor of 2 and a
				// truncated center of (10, 5, 3), the scaled vector is (20, 10, 6) and the offset
				// is (-10, -6, -20).
				Vector32 sheetOffsetVector_m = -new Vector32(vector3D.Y, vector3D.Z, vector3D.X);
				ModelRecord modelRecord = new ModelRecord();
				modelRecord.Guid = model.Guid.ToString();
				modelRecord.tnt(model.Guid);
				modelRecord.wwh = Path.GetFileName(model.FileName);
				modelRecord.Name = Path.GetFileName(model.FileName);
				modelRecord.tnz(modelItemCategories);
				modelRecord.tnx(new List<ExtendedPluginData>());
				modelRecord.tnv(new List<PluginOptions>());
				modelRecord.toc(sheetOffsetVector_m);
				modelRecord.wwi = new List<XElement>();
				list.Add(modelRecord);
			}
		}
		return list;
	}

	private List<ModelItemRecord> GetModelItemCategories(Model model)
	{
		ModelItemCollection descendantsAndSelf = bcn.oyv(model);
		return ((IEnumerable<ModelItem>)descendantsAndSelf).Select(delegate(ModelItem modelItem)
		{
			ModelItemRecord result = new ModelItemRecord();
			Guid instanceGuid = modelItem.InstanceGuid;
			result.Guid = instanceGuid.ToString();
			result.Name = modelItem.DisplayName;
			return result;
		}).ToList<ModelItemRecord>();
	}

	public List<FileKind> GetModels()
	{
		List<FileKind> list = new List<FileKind>();
		GridSystemCollection systems = this.m_document.Grids.Systems;
		ModelItemCollection levelModelItems = this.GetLevelModelItems();
		Search search = new Search();
		search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemSourceFileName));
		search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, ResourceStringCache.GetString(-1250916698)));
		// One Search object is reused across passes; each pass replaces its selection with just
		// this level item and searches that item's descendants.
		foreach (ModelItem levelItem in (IEnumerable<ModelItem>)levelModelItems)
		{
			search.Selection.CopyFrom(new ModelItemCollection
			{
				levelItem
			});
			search.Locations = SearchLocations.Descendants;
			ModelItemCollection modelItemCollection = search.FindAll(this.m_document, false);
			modelItemCollection.Add(levelItem);
			// An item lacking the looked-up category or property, such as the level item added
			// above, contributes no name.
			List<string> allowedNames = ((IEnumerable<ModelItem>)modelItemCollection)
				.Select(x => x.PropertyCategories.FindCategoryByName(ResourceStringCache.GetString(-1250915278))?.Properties)
				.Select(x => x?.FindPropertyByName(ResourceStringCache.GetString(-1250916698)))
				.Where(p => p != null)
				.Select(p => Path.GetFileNameWithoutExtension(p.Value.ToString()))
				.ToList<string>();
			// A system matches on its display name as is or without its extension, so "Tower.nwc"
			// matches a source name "Tower". A system matched under several level items yields its
			// levels once per level item.
			IEnumerable<GridSystem> matchingSystems = ((IEnumerable<GridSystem>)systems).Where(x =>
				allowedNames.Contains(x.DisplayName) || allowedNames.Contains(Path.GetFileNameWithoutExtension(x.DisplayName)));
			foreach (GridSystem parentSystem in matchingSystems)
			{
				foreach (GridLevel gridLevel in parentSystem.Levels)
				{
					FileKind fileKind = new FileKind { Name = gridLevel.DisplayName };
					// The elevation is scaled by the same unit factor and rounded to 3 decimals
					// using Math.Round's default to-even midpoint rule, so 4.12345 becomes 4.123
					// at a factor of 1.
					fileKind.gco(Math.Round(gridLevel.Elevation * UnitConverter.ftz(this.m_document.Units), 3));
					// Guid and gcr both come from the level's GetHashCode, so the two agree for
					// the same level object.
					fileKind.Guid = gridLevel.GetHashCode().ToString();
					fileKind.wot = new List<string>
					{
						levelItem.Model.Guid.ToString()
					};
					fileKind.gct(parentSystem.DisplayName);
					fileKind.gcr(gridLevel.GetHashCode());
					list.Add(fileKind);
				}
			}
		}
		return list;
	}

	public string GetProjectName()
	{
		string text = this.m_document.CurrentFileName;
		if (string.IsNullOrEmpty(text))
		{
			// SuggestedFileName covers a document that has no current file name; Path.GetFileName
			// then drops the directory part.
			text = this.m_document.SuggestedFileName;
		}
		return Path.GetFileName(text);
	}

	public List<string> GetNames()
	{
		List<string> names = ((IEnumerable<Model>)this.m_document.Models).SelectMany<Model, string>(NavisworksPropertyReader.GetPropertyNames).Distinct<string>().ToList<string>();
		// This entry is appended after Distinct, so it can appear twice if a model already reports
		// the same name.
		names.Add(ResourceStringCache.GetString(-1250885343));
		return names;
	}

	public string GetValue(string a, string b)
	{
		return string.Empty;
	}

	public Dictionary<string, string> GetProperties(string subModelCode)
	{
		Dictionary<string, string> modelGuids_Codes = new Dictionary<string, string>();
		((IEnumerable<Model>)this.m_document.Models).Select((Model x) => new ValueTuple<string, string>(x.Guid.ToString(), NavisworksPropertyReader.GetPropertyDisplayValue(x, subModelCode))).ToList<ValueTuple<string, string>>().ForEach(delegate(ValueTuple<string, string> x)
		{
			modelGuids_Codes.Add(x.Item1, x.Item2);
		});
		return modelGuids_Codes;
	}

	public List<DrawingInfo> GetDrawings()
	{
		DrawingInfo drawingInfo = new DrawingInfo
		{
			Name = ResourceStringCache.GetString(-1250916668),
			Guid = ResourceStringCache.GetString(-1250916629)
		};
		drawingInfo.nmv(Vector32.ige());
		drawingInfo.nmy(true);
		drawingInfo.nmw(Vector32.ige());
		drawingInfo.nmx(0.0);
		return new List<DrawingInfo>
		{
			drawingInfo
		};
	}

	public List<ExtendedPluginData> GetExtendedData()
	{
		return new List<ExtendedPluginData>();
	}

	public List<SheetInfo2> GetSheets()
	{
		return new List<SheetInfo2>();
	}

	public List<PluginOptions> GetLayers()
	{
		return new List<PluginOptions>();
	}

	public byte[] GetBytes(string fileName)
	{
		return null;
	}

	public List<SheetInfo2> GetSheetsByName(List<string> restrictToTypes)
	{
		// Returns null, unlike GetSheets, which returns an empty list, so callers of this method
		// must check for null.
		return null;
	}

	public string GetSignature(string fileName)
	{
		return string.Empty;
	}

	public Dictionary<Plugin_AbstractData, string> GetPluginMap()
	{
		return new Dictionary<Plugin_AbstractData, string>();
	}

	private ModelItemCollection GetLevelModelItems()
	{
		Search search = new Search();
		// Matches items that are not hidden and whose named property equals a given display
		// string, searching every item from the root down (SelectAll with DescendantsAndSelf).
		search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden).EqualValue(VariantData.FromBoolean(false)));
		search.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, ResourceStringCache.GetString(-1250916614)).EqualValue(VariantData.FromDisplayString(ResourceStringCache.GetString(-1250917113))));
		search.Selection.SelectAll();
		search.Locations = SearchLocations.DescendantsAndSelf;
		return search.FindAll(this.m_document, false);
	}

	private readonly Document m_document;
}
