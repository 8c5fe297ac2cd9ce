using Autodesk.Navisworks.Api;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using Calbedex.Plugins.Core.Shared.Models;

/// <summary>
/// Provides the plugin data of a navisworks document.
/// </summary>
public sealed class NavisworksExporter : IPluginDataProvider
{
    /// <summary>
    /// The navisworks document.
    /// </summary>
    private readonly Autodesk.Navisworks.Api.Document navisworksDocument;

    /// <summary>
    /// Creates a new instance of <see cref="NavisworksExporter"/>
    /// </summary>
    /// <param name="navisworksDocument">The navisworks document.</param>
    public NavisworksExporter(Autodesk.Navisworks.Api.Document navisworksDocument)
    {
        this.navisworksDocument = navisworksDocument;
    }

    #region Models

    public List<BimFileSource> GetLayers()
    {
        var models = new List<BimFileSource>();

        // Ensures the document carries the parts configuration before any model is read, so the
        // loop below works on a prepared document.
        DocumentSetup.CreateDocPartsConfigIfMissing(navisworksDocument, StringResolver.ResolveString(194198680));

        // Factor from the document's display units to metres; for a document in millimetres it is
        // 0.001.
        double meterConversion = UnitConversion2.ToMetres(navisworksDocument.Units);

        Vector33.Zero();

        foreach (var model in navisworksDocument.Models)
        {
            // Models without a first match are skipped entirely, so the result can hold fewer
            // entries than the document has models, and none on an empty document.
            if (!NavisworksSceneExporter.HasFirstMatch(model.RootItem)) continue;

            var lastInstances = GetItemGuidDictionary(model);
            var center = NavisworksSceneExporter.FindFirstGeometryItem(model.RootItem).BoundingBox().Center;

            // The casts to long drop the fractional part of each coordinate before unit
            // conversion, so a centre of 1234.9 mm becomes 1234, i.e. 1.234 m.
            var up = new Vector33((long)center.X, (long)center.Y, (long)center.Z);

            // Must use metadata to correct for unit conversions
            var correctUp = new Vector3D(up.X, up.Y, up.Z).Multiply(meterConversion);

            // Convert from Z to Y up vector
            var correctedUp = -(new Vector33(correctUp.Y, correctUp.Z, correctUp.X));

            // Each model becomes one source whose Guid and DocumentGuid both come from the model
            // guid; objects, connections and metadata start empty.
            var edge = new BimFileSource()
            {
                Guid = model.Guid.ToString(),
                DocumentGuid = model.Guid,
                FileName = Path.GetFileName(model.FileName),
                Name = Path.GetFileName(model.FileName),
                Transform = lastInstances,
                BimObjects = new List<PluginDataEntry>(),
                Connections = new List<PluginStateData>(),
                ModelCenter = correctedUp,
                Metadata = new List<XElement>()
            };

            models.Add(edge);
        }

        return models;
    }

    /// <summary>
    /// Gets the model items of a model with their guids and names
    /// </summary>
    /// <param name="navisworksModel">The navisworks model</param>
    /// <returns>A list of model nodes</returns>
    private List<ModelNode> GetItemGuidDictionary(Autodesk.Navisworks.Api.Model navisworksModel)
    {
        // One node per item found for the model's file type; the list is empty when the search
        // finds nothing.
        var modelItems = NavisworksSearchHelper.FindByFileType(navisworksModel);

        List<ModelNode> result = modelItems.Select(i => new ModelNode()
            {
                Guid = i.InstanceGuid.ToString(),
                Name = i.DisplayName,
            }).ToList();
        
        return result;
    }
    
    #endregion

    #region Levels and grids

    /// <summary>
    /// Builds one record per grid level for every grid system linked to a level item, so a grid
    /// system reached from several level items yields its levels several times.
    /// </summary>
    public List<DocumentRecord2> GetDocuments()
    {
        var data = new List<DocumentRecord2>();

        // Get all grid systems among all models
        GridSystemCollection allGridSystemCollections = navisworksDocument.Grids.Systems;

        // Get revit level items
        ModelItemCollection revitLevels = GetLevelItemCollection();

        // Find all associated Grid Systems and their Grid Lines for each level
        Search searchRevitLevels = new Search();
        // Both conditions must hold, so only descendants that carry a source file name and the
        // grid-system property contribute names.
        searchRevitLevels.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemSourceFileName));
        searchRevitLevels.SearchConditions.Add(SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, StringResolver.ResolveString(194198640)));
        
        foreach (ModelItem revitLevel in revitLevels)
        {
            // Select it in the model
            searchRevitLevels.Selection.CopyFrom(new ModelItemCollection { revitLevel });

            // Descendants only, which is why the level item itself is added back after the search.
            searchRevitLevels.Locations = SearchLocations.Descendants;

            // Get a list of all the internal model items
            var internalModelItems = searchRevitLevels.FindAll(navisworksDocument, false);
            // The level item may lack the category or property of its descendants; such an item
            // contributes no name below.
            internalModelItems.Add(revitLevel); // FindAll() does not find the starting point

            // NOTE: the names are stored without extension
            List<string> allNavisworksGridSystemNames = internalModelItems
                                                            .Select(x => x.PropertyCategories.FindCategoryByName(StringResolver.ResolveString(194197220))?.Properties)
                                                            .Select(x => x?.FindPropertyByName(StringResolver.ResolveString(194198640)))
                                                            .Where(p => p != null)
                                                            .Select(p => Path.GetFileNameWithoutExtension(p.Value.ToString())).ToList();

            // Grid systems match on their display name as is or with its extension removed, since
            // the collected names never carry an extension.
            foreach (var grid in allGridSystemCollections.Where(x => allNavisworksGridSystemNames.Contains(x.DisplayName) || allNavisworksGridSystemNames.Contains(Path.GetFileNameWithoutExtension(x.DisplayName))))
            {
                foreach (var gridLine in grid.Levels)
                {
                    // Elevation is converted to metres and rounded to millimetres, e.g. 12500 mm
                    // gives 12.5; the identifier is the grid level's hash code, so it is only
                    // stable while the same object is held.
                    var level = new DocumentRecord2
                    {
                        Name = gridLine.DisplayName,
                        Elevation = Math.Round(gridLine.Elevation * UnitConversion2.ToMetres(navisworksDocument.Units), 3),
                        Guid = gridLine.GetHashCode().ToString(),
                        ModelIds = new List<string> { revitLevel.Model.Guid.ToString() },
                        GridDescription = grid.DisplayName,
                        OriginalNavisworksGUID = gridLine.GetHashCode()
                    };

                    data.Add(level);
                }
            }
        }

        return data;
    }

    #endregion

    #region Project

    /// <summary>
    /// Gets the file name of the document.
    /// </summary>
    /// <returns>The file name.</returns>
    public string GetProjectName()
    {
        // Falls back to the suggested file name when the document has not been saved, so a name is
        // returned even for a new document.
        var name = Path.GetFileName(!string.IsNullOrEmpty(navisworksDocument.CurrentFileName) ? navisworksDocument.CurrentFileName : navisworksDocument.SuggestedFileName);

        return name;
    }

    /// <summary>
    /// Gets the distinct display names of all models.
    /// </summary>
    /// <returns>A list of names.</returns>
    public List<string> GetCategories()
    {
        // Names are de-duplicated before the extra entry is appended, so that entry can appear
        // twice if a model already yields it.
        var names = navisworksDocument.Models.SelectMany(PropertyExtractor.GetDisplayNames).Distinct().ToList();
        names.Add(StringResolver.ResolveString(194165751));

        return names;
    }

    public string GetPropertyDisplayValue(string itemId, string propertyName)
    {
        return string.Empty;
    }

    /// <summary>
    /// Gets the value of a property for each model.
    /// </summary>
    /// <param name="propertyName">The property name</param>
    /// <returns>A dictionary (key: model guid, value: property value)</returns>
    public Dictionary<string, string> GetSettingsMap(string propertyName)
    {
        var result = new Dictionary<string, string>();

        // Dictionary.Add throws on a repeated key, so two models sharing a guid make this call
        // fail.
        navisworksDocument.Models
            .Select(m => (m.Guid.ToString(), PropertyExtractor.GetPropertyValue(m, propertyName)))
            .ToList()
            .ForEach(pair => result.Add(pair.Item1, pair.Item2));

        return result;
    }

    #endregion

    #region Generate datasets
    
    /// <summary>
    /// Gets a list of currently available collections.
    /// </summary>
    /// <returns>A list of collections.</returns>
    public List<FilterSet> GetCollections()
    {
        // Always a single active filter set with no transform, offset or rotation.
        var col = new FilterSet()
        {
            Name = StringResolver.ResolveString(194198546),
            Guid = StringResolver.ResolveString(194198589),
            Transform = Vector33.Zero(),
            Active = true,
            Offset = Vector33.Zero(),
            Rotation = 0d
        };

        return new List<FilterSet>() { col };
    }
    
    public List<PluginDataEntry> GetProducts()
    {
        return new List<PluginDataEntry>();
    }

    public List<AssetEntry2> GetAdditionalModels()
    {
        return new List<AssetEntry2>();
    }

    public List<PluginStateData> GetViews()
    {
        return new List<PluginStateData>();
    }

    public byte[] GetThumbnail(string sha256)
    {
        return null;
    }

    public List<AssetEntry2> GetSheetsByIds(List<string> modelFilter)
    {
        return null;
    }

    public string GetAlias(string modelId)
    {
        return string.Empty;
    }
    
    #endregion
    
    public Dictionary<Plugin_AbstractData, string> GetDataLabels()
    {
        return new Dictionary<Plugin_AbstractData, string>();
    }

    #region Private Helper methods

    /// <summary>
    /// Gets model items from navisworks search
    /// </summary>
    /// <returns>Model items from navisworks search</returns>
    private ModelItemCollection GetLevelItemCollection()
    {
        // Construct search
        Search search = new Search();
        // Only visible items match, and all conditions must hold together.
        search.SearchConditions.Add(SearchCondition
            .HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden)
            .EqualValue(VariantData.FromBoolean(false)));
        search.SearchConditions.Add(
                SearchCondition.HasPropertyByName(PropertyCategoryNames.Item, StringResolver.ResolveString(194198572))
                    .EqualValue(VariantData.FromDisplayString(StringResolver.ResolveString(194199505))));

        // Searches the whole document from every root, including the roots themselves.
        search.Selection.SelectAll();

        search.Locations = SearchLocations.DescendantsAndSelf;

        var modelItems = search.FindAll(navisworksDocument, false);

        return modelItems;
    }
    #endregion
}
