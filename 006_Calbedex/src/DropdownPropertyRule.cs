/*
 * Builds an enum-typed dropdown property for model, IFC and drawing files, tied to
 * EntityId.UPLOAD_FILE_STATUS, and fills it for each selected file in ApplyToFiles. Model and IFC
 * dropdowns list their source's options and choose a selection in order: the building model's main
 * upload selection, then the option matched by pov, then the first entry. An IFC file borrows the
 * document's first model file. Drawing dropdowns also get the shared default option, and their
 * selection comes from the sheet or view whose DrawingExternalID matches the file. Static helpers
 * read the chosen entry back, and TrySetValue changes it by key.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.RPC;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class DropdownPropertyRule : PropertyDefinitionBase
{
    /// <summary>
    /// The default option is built once. Its key is its hash code as a string, and the same
    /// instance supplies that key both when drawing dropdowns are filled and when HasDefaultKey
    /// compares.
    /// </summary>
    private static readonly PropertyDefinition DefaultOption;

    private readonly string _title;

    static DropdownPropertyRule()
    {
        var option = new PropertyDefinition { Name = StringTable.nji(-1973998779), Guid = string.Empty };
        option.kcu(StringTable.nji(-1973956383));
        DefaultOption = option;
    }

    public DropdownPropertyRule()
    {
        // The title is resolved once per instance. It serves as PropertyName and as the Details
        // text that marks a model's pov-matched entry.
        _title = LocalizedStrings.dfw(StringTable.nji(-1973998677));
    }

    public override string PropertyName => _title;

    public override EntityId PropertyDefinitionId => EntityId.UPLOAD_FILE_STATUS;

    /// <summary>
    /// A new list is built on each access.
    /// </summary>
    public override List<AssetType> AssetTypesRequired => new List<AssetType>
        {AssetType.Model, AssetType.IFC, AssetType.Drawing};

    public override int SortOrder => 150;

    public override int ColumnWidth => 10;

    public override PropertyTypeEnum PropertyType => PropertyTypeEnum.Enum;

    /// <summary>
    /// Returns an empty property. Its dropdown and text are filled later by ApplyToFiles or
    /// TrySetValue.
    /// </summary>
    public override PluginWeb_Property CreateProperty()
    {
        var def = new PluginWeb_Property();
        def.PropertyName = PropertyName;
        def.RequiredForAssetTypes = AssetCategoryConverter.srh(AssetTypesRequired);
        def.PropertyDefinitionMasterID = PropertyDefinitionId;
        def.PropertyType = PropertyType;
        def.DropdownValue = null;
        def.TextValue = null;
        return def;
    }

    /// <summary>
    /// Reports success without touching the file, since values are assigned in ApplyToFiles.
    /// </summary>
    public override bool SetProperty(ProjectContext vars, PluginWeb_File pwFile, out string error)
    {
        error = string.Empty;
        return true;
    }

    public override bool IsFileInFolders(List<PluginWeb_Folder> foldersInScope, PluginWeb_File fileInScope)
    {
        return false;
    }

    public override bool ShouldProcess(ProjectContext vars)
    {
        return true;
    }

    public static bool HasDefaultKey(PluginWeb_File pwFile)
    {
        // Returns false for a null file or when nothing is selected, because a null key never
        // equals the default key string.
        return GetSelectedEntry(pwFile)?.Key == DefaultOption.GetHashCode().ToString();
    }

    public static string GetSelectedDisplayValue(PluginWeb_File pwFile)
    {
        // Each step is null-conditional, so a missing file, property, dropdown or selection yields
        // null.
        return pwFile?.GetPropertyIfExists(EntityId.UPLOAD_FILE_STATUS)?.DropdownValue?.SelectedEntry?.DisplayValue;
    }

    public static string GetSelectedId(PluginWeb_File pwFile)
    {
        return pwFile?.GetPropertyIfExists(EntityId.UPLOAD_FILE_STATUS)?.DropdownValue?.SelectedEntry?.Id;
    }

    public static CAD_DropdownEntry GetSelectedEntry(PluginWeb_File pwFile)
    {
        return pwFile?.GetPropertyIfExists(EntityId.UPLOAD_FILE_STATUS)?.DropdownValue?.SelectedEntry;
    }

    public override void ApplyToFiles(ProjectContext vars, List<PluginWeb_File> selectFiles)
    {
        var sawModel = vars.kdg().gvn().BuildingModel;
        // Sheets are added before views, so when a drawing matches both, Find returns the sheet.
        var allFragments = new List<ViewFragment>(vars.kdg().gvn().Sheets);
        allFragments.AddRange(vars.kdg().gvn().Views);
        foreach (var file in selectFiles)
        {
            // Files for which pyb returns no property are skipped.
            var pwProperty = pyb(file);
            if (pwProperty == null)
            {
                continue;
            }

            if (file.FileAssetType == AssetType.Model)
            {
                var model = vars.kdg().gwa(file.Guid);
                // Every model file takes its selection from the same BuildingModel main upload,
                // not from the file itself.
                AddPropertyValues(pwProperty, model, GetModelSelectionFromBuildingModel(sawModel));
            }
            else if (file.FileAssetType == AssetType.IFC)
            {
                // Use the first model file in the document
                var linkedModel =
                    vars.kdg().dje_zHF68Z3NE4WS4N92_ejd.Find(
                        f => f.FileAssetType == AssetType.Model);
                // When the document has no model file, the IFC is logged and gets no new dropdown,
                // so the check below can log it a second time.
                if (linkedModel != null)
                {
                    var model = vars.kdg().gwa(linkedModel.Guid);
                    AddPropertyValues(pwProperty, model, GetModelSelectionFromBuildingModel(sawModel));
                }
                else
                {
                    var fileName = file.Name;
                    Logger.ooh().oom(
                        string.Concat(StringTable.nji(-1973998768), fileName, StringTable.nji(-1973998848)), null, false, true);
                }
            }
            else if (file.FileAssetType == AssetType.Drawing)
            {
                var drawing = vars.kdg().gwd(file.Guid);
                var associatedFragment = allFragments.Find(f => f.DrawingExternalID == file.ExternalID);
                // With no matching sheet or view, the selection is null, and the drawing overload
                // then chooses its first entry.
                var drawingSelection = associatedFragment != null
                    ? GeometryHelper.eub(associatedFragment.GeometrySelection)
                    : null;

                AddPropertyValues(pwProperty, drawing, drawingSelection, vars.kdg().vro.vty);
            }

            // This also catches files of any other asset type, whose properties are never filled
            // here unless they already held a value.
            if (pwProperty.DropdownValue == null)
            {
                Logger.ooh().oom(
                    string.Concat(StringTable.nji(-1973998790), file.Name, StringTable.nji(-1974000408)), null, false, true);
            }
        }
    }

    /// <summary>
    /// Returns null when the building or its main upload is missing, which sends AddPropertyValues
    /// to its fallbacks.
    /// </summary>
    private string GetModelSelectionFromBuildingModel(ViewBuildingModel building)
    {
        var mainUpload = building?.MainUpload;
        if (mainUpload == null)
        {
            return null;
        }

        return GeometryHelper.eub(mainUpload.GeometrySelection);
    }

    private void AddPropertyValues(PluginWeb_Property pwProp, AssetSource geomFile, string geomSelection)
    {
        // For models and IFCs
        var drop = DropdownFactory.pbg<ParameterOption>(geomFile.hgy());
        drop.SelectedEntry = null; // Make sure no accidental state selection clings on

        var geomSelectionForCurrentModel =
            geomFile.hgy().Find(m => m.pov());
        // The entry for the option whose pov returns true is tagged with the title so it stands
        // out in the list.
        var nwdEntry = drop.Entries.Find(e => e.Id == geomSelectionForCurrentModel?.Guid);
        if (nwdEntry != null)
        {
            nwdEntry.Details = _title;
        }

        if (!string.IsNullOrEmpty(geomSelection))
        {
            var selEntry = drop.Entries.Find(e => e.Id == geomSelection);
            if (selEntry != null)
            {
                drop.SelectedEntry = selEntry;
            }
        }

        // Example: if geomSelection is "A" and an entry has Id "A", that entry wins. Otherwise the
        // pov-matched entry is chosen, then the first entry. An empty list leaves both the
        // selection and TextValue null.
        if (drop.SelectedEntry == null)
        {
            if (nwdEntry != null)
            {
                drop.SelectedEntry = nwdEntry;
            }
            else
            {
                // Final fallback, choose the first in the list
                drop.SelectedEntry = drop.Entries.Count > 0
                    ? drop.Entries[0]
                    : null;
            }
        }

        pwProp.DropdownValue = drop;
        pwProp.TextValue = drop.SelectedEntry?.DisplayValue;
    }

    private void AddPropertyValues(PluginWeb_Property pwProp, DrawingAsset drawing, string drawingSelection,
        string viewId)
    {
        var drop = DropdownFactory.pbg<PropertyDefinition>(drawing.gaj());
        // pbf receives the default option's key, name and Guid, which is the key HasDefaultKey
        // looks for.
        DropdownFactory.pbf(drop, DefaultOption.GetHashCode().ToString(), DefaultOption.Name, null, DefaultOption.Guid);

        if (drawingSelection != null)
        {
            // A selection may name either an entry's raw Id or the form hxe builds from that Id
            // and the view id.
            var selEntry = drop.Entries.Find(
                e => e.Id == drawingSelection || TextUtility.hxe(e.Id, viewId, null) == drawingSelection);
            if (selEntry != null)
            {
                drop.SelectedEntry = selEntry;
            }
        }
        else
        {
            // The first entry is chosen only when no selection string was given at all.
            drop.SelectedEntry = drop.Entries.Count > 0 ? drop.Entries[0] : null;
        }

        pwProp.DropdownValue = drop;
        pwProp.TextValue = drop.SelectedEntry.DisplayValue;
    }

    protected override bool TrySetValue(ProjectContext vars, PluginWeb_File pwFile, PluginWeb_Property pwProp,
        object value, ref string error)
    {
        var result = false;
        if (pwProp != null)
        {
            // The value is matched against entry Keys, not Ids. If nothing matches, false is
            // returned and error is left unchanged.
            var key = (string)value;
            var entry = pwProp.DropdownValue.Entries.Find(e => e.Key == key);
            if (entry == null)
            {
                return false;
            }

            pwProp.DropdownValue.SelectedEntry = entry;
            pwProp.TextValue = entry.DisplayValue;
            result = true;
        }
        else
        {
            // The file name is appended to any earlier error text, so failures across several
            // files accumulate in one message.
            error = string.Concat(error, pwFile.Name, StringTable.nji(-1974000495));
        }

        return result;
    }

    public override string GetDisplayValue(PluginWeb_File pwFile)
    {
        // Same lookup as GetSelectedDisplayValue, so this returns null when no entry is selected.
        return GetSelectedDisplayValue(pwFile);
    }

    public override bool IsApplicable(ProjectContext vars, List<PluginWeb_File> selectFiles)
    {
        return true;
    }
}
