/*
 * Wraps a server-supplied CAD_BoxProperty as a PropertyDefinitionBase. Name, master id, type,
 * editability and required asset types are read straight from the wrapped property. PopulateValues
 * finds the export mapping for the formatted master id and reads that mapped custom property for
 * every file, keyed by file Guid. Each value found goes through SetValue, which TrySetValue also
 * uses, and is written into the file's property according to the property type. Whether a file
 * needs the property depends on its folder's required-metadata lists, and UpdateRequiredFlag
 * recomputes this when the definition with master id -996 changes.
 */
using Calbedex.Plugins.Core.RPC;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System;
using System.Collections.Generic;

/// <summary>
/// Navisworks specific extension of BoxProperty that also contains lists of
/// all the required asset types this property is required for.
/// </summary>
internal sealed class BoxPropertyDefinition : PropertyDefinitionBase
{
    #region construction...

    /// <summary>
    /// The wrapped definition; CreateProperty builds each file's property from it, and SetValue and
    /// GetDisplayValue switch on its PropertyType.
    /// </summary>
    private readonly CAD_BoxProperty Property;
    /// <summary>
    /// Returned as display width, while MaxLength is returned as sort order, so with default
    /// arguments the definition reports sort order 100 and display width 99.
    /// </summary>
    private readonly int MinLength;
    private readonly int MaxLength;

    /// <summary>Initializes a new instance of the <see cref="BoxPropertyDefinition"/> class.</summary>
    public BoxPropertyDefinition(CAD_BoxProperty property, int minLen = 99, int maxLen = 100)
    {
        Property = property;

        MaxLength = maxLen;
        MinLength = minLen;
    }

    #endregion construction...

    #region override...

    /// <summary><inheritdoc/></summary>
    public override string GetPropertyName()
    { return Property.PropertyName; }

    /// <summary><inheritdoc/></summary>
    public override EntityId GetMasterId()
    { return Property.PropertyDefinitionMasterID; }

    /// <summary><inheritdoc/></summary>
    public override List<AssetType> GetRequiredAssetTypes()
    { return AssetCategoryConverter.ToAssetTypes(Property.RequiredForAssetTypes); }

    /// <summary><inheritdoc/></summary>
    public override int GetSortOrder()
    { return MaxLength; }

    /// <summary><inheritdoc/></summary>
    public override int GetDisplayWidth()
    { return MinLength; }

    /// <summary><inheritdoc/></summary>
    public override PropertyTypeEnum GetPropertyType()
    { return Property.PropertyType; }

    /// <summary><inheritdoc/></summary>
    public override PluginWeb_Property CreateProperty()
    { return PluginWeb_Property.From(Property); }

    /// <summary><inheritdoc/></summary>
    public override bool CanEdit(ProjectContext navisworks, PluginWeb_File file, out string errorMessage)
    {
        // The formatted master id is the key into the export configuration; PopulateValues builds
        // the same key, so both methods see the same mapping.
        string metaDataId = MasterIdFormatter.Format(GetMasterId());
        // When a mapping exists, editing is refused unless the mapped name contains a given marker
        // string, and the message ends with the mapping. Without a mapping, only IsEditable
        // decides.
        if (navisworks.GetSettings().ExportConfiguration.TryGetValue(metaDataId, out string mappedProperty))
        { if (!mappedProperty.Contains(StringTable.Get(-1973994059))) { errorMessage = StringTable.Get(-1973998881) + mappedProperty; return false; } }
        // The message is empty exactly when the property is editable.
        errorMessage = Property.IsEditable ? String.Empty : StringTable.Get(-1973998954);
        return Property.IsEditable;
    }

    /// <summary><inheritdoc/></summary>
    public override bool IsRequiredForFile(List<PluginWeb_Folder> availableFolders, PluginWeb_File file)
    {
        // A file with no folder id, or an empty or null folder list, is never required. Only
        // availableFolders[0] is handed to the lookup, together with the file's folder id.
        if (file?.FolderID == null || availableFolders == null || availableFolders.Count <= 0) return false;

        PluginWeb_Folder folder = FolderLookup.GetFolderById(availableFolders[0], file.FolderID.Value); //<= MAY BECOME NULL
        if (folder == null) return false;

        // Drawing and View files are checked against the folder's drawing list, and Model files
        // against its model list. Other asset types, such as IFC, always give false. For example,
        // a Model file whose folder lists this master id in RequiredModelMetaData gives true.
        bool drawing = ((file.FileAssetType == AssetType.Drawing || file.FileAssetType == AssetType.View) && folder.RequiredDrawingMetaData.Contains(GetMasterId()));
        bool model   = (file.FileAssetType == AssetType.Model && folder.RequiredModelMetaData.Contains(GetMasterId()));
        return drawing || model;
    }

    /// <summary><inheritdoc/></summary>
    public override bool IsApplicable(ProjectContext navisworks) { return true; }

    /// <summary><inheritdoc/></summary>
    public override void PopulateValues(ProjectContext navisworks, List<PluginWeb_File> files)
    {
        // Files stay unchanged when there is no mapping or when the mapping equals either of two
        // reserved strings.
        string metaDataId = MasterIdFormatter.Format(GetMasterId());

        //Check if a mapping is setup for this meta data
        if (!navisworks.GetSettings().ExportConfiguration.TryGetValue(metaDataId, out string mapping) || mapping.Equals(StringTable.Get(-1973994343)) || mapping.Equals(StringTable.Get(-1973995370)))
            return; //Situation is not mapable

        Logger.GetInstance().Log(StringTable.Get(-1973999025) + metaDataId + StringTable.Get(-1973999094) + mapping, null, false, true);

        //Get all property values for the mapped properties, for each file
        Dictionary<string, string> properties = navisworks.GetSelectionTree().GetAllCustomPropertiesByInternalName(mapping);

        // The dictionary is keyed by file Guid. A file with no property of this definition, or
        // with no entry, keeps its current value.
        foreach (PluginWeb_File pair in files)
        {
            PluginWeb_Property carrier = GetFileProperty(pair);
            if (carrier != null && properties.TryGetValue(pair.Guid, out string propertyValue))
                SetValue(carrier, propertyValue);
        }
    }

    /// <summary>
    /// No edit check is made here. Any non-null instance goes to SetValue and true is returned;
    /// conversion failures are only logged inside SetValue and do not reach error.
    /// </summary>
    protected override bool TrySetValue(ProjectContext navisworks, PluginWeb_File file, PluginWeb_Property instance, object value, ref string error)
    {
        if (instance != null)
        {
            SetValue(instance, value);
            return true;
        }
        return false;
    }

    /// <summary><inheritdoc/></summary>
    public override List<CustomPropertyId> GetCustomPropertyIds()
    { return new List<CustomPropertyId>() { CustomPropertyId.BoxFolderPropertyConfig }; }

    /// <summary>
    /// This reacts only when the changed definition has master id -996. It then recomputes
    /// IsRequired for this file against the folders from the settings.
    /// </summary>
    protected override void UpdateRequiredFlag(ProjectContext navisworks, PropertyDefinitionBase folderMetaData, PluginWeb_File file, object value)
    {
        if (folderMetaData != null && (long)folderMetaData.GetMasterId() == -996L)
        {
            PluginWeb_Property instance = GetFileProperty(file);
            // A null context or null settings gives a null folder list, which IsRequiredForFile
            // treats as not required.
            if (instance != null) instance.IsRequired = IsRequiredForFile(navisworks?.GetSettings()?.GetAvailableFolders(), file);
        }
    }

    /// <summary>
    /// This converts the value according to the wrapped property type. Any exception is caught and
    /// logged with the value, name and type, so callers never see it.
    /// </summary>
    private void SetValue(PluginWeb_Property instance, object value)
    {
        try
        {
            switch (Property.PropertyType)
            {
                default: Logger.GetInstance().Log(string.Format(StringTable.Get(-1973999074), Property.PropertyType), null, false, true); break;
                // A value that is not a string leaves TextValue null.
                case PropertyTypeEnum.Text: instance.TextValue = value as string; break;
                // A string is parsed as a date; any other value that is not a DateTime makes Value
                // throw and the catch below logs it. TextValue holds the long date form.
                case PropertyTypeEnum.Date: DateTime? date = value is string s ? DateTime.Parse(s) : value as DateTime?; instance.TextValue = date.Value.ToLongDateString(); instance.DateTimeValue = date; break;
                // The key is matched against the entries by Key. If no entry matches,
                // SelectedEntry is set to null, and the next line then throws, which the catch
                // logs.
                case PropertyTypeEnum.Enum:
                    string key = value as string;
                    instance.DropdownValue.SelectedEntry = instance.DropdownValue.Entries.Find(y => y.Key == key);
                    instance.TextValue = instance.DropdownValue.SelectedEntry.DisplayValue;
                    break;
            }
        }
        catch (Exception ex) { Logger.GetInstance().Log(string.Format(StringTable.Get(-1973998626), value, instance.PropertyName, instance.PropertyType), ex, false, true); }
    }

    /// <summary><inheritdoc/></summary>
    public override string GetDisplayValue(PluginWeb_File file)
    {
        PluginWeb_Property instance = GetFileProperty(file);
        if (instance == null) return string.Empty;

        switch (Property.PropertyType)
        {
            case PropertyTypeEnum.Text: return instance.TextValue;
            // This shows DateTimeValue in its default ToString form, not the long date form that
            // SetValue stores in TextValue.
            case PropertyTypeEnum.Date: return instance.DateTimeValue?.ToString();
            case PropertyTypeEnum.Enum: return instance.DropdownValue.SelectedEntry?.ToString();
            default:
                Logger.GetInstance().Log(string.Format(StringTable.Get(-1973999074), Property.PropertyType), null, false, true);
                return string.Empty;
        }
    }

    /// <summary><inheritdoc/></summary>
    public override bool CanApplyToFiles(ProjectContext navisworks, List<PluginWeb_File> files) { return true; }

    #endregion override...
}
