/*
 * Shows when each file was last uploaded as a read-only date property with master id -989, for
 * model, IFC, drawing and view files. PopulateValues parses each file's LastUpload string into
 * both the date and the text value. CanEdit always refuses and the property is never required, so
 * values come only from the upload record. GetDisplayValue renders the stored date.
 */
using Calbedex.Plugins.Core.RPC;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System;
using System.Collections.Generic;

/// <summary>The date the file was last uploaded.</summary>
internal sealed class LastUploadDateProperty : PropertyDefinitionBase
{
    #region construction...

    /// <summary>
    /// The display name is resolved once through the localized strings.
    /// </summary>
    private readonly string name;

    /// <summary><inheritdoc/></summary>
    public LastUploadDateProperty() { name = LocalizedStrings.GetString(StringTable.Get(-1974001003)); }

    #endregion construction...

    #region override...

    /// <summary><inheritdoc/></summary>
    public override string GetPropertyName()
    { return name; }

    /// <summary><inheritdoc/></summary>
    public override EntityId GetMasterId()
    { return (EntityId)(-989L); }

    /// <summary><inheritdoc/></summary>
    public override List<AssetType> GetRequiredAssetTypes()
    {
        // These four asset types are listed, so CreateProperty marks the property for all of them.
        return new List<AssetType>()
        {
            AssetType.Model,
            AssetType.IFC,
            AssetType.Drawing,
            AssetType.View,
        };
    }

    /// <summary><inheritdoc/></summary>
    public override int GetSortOrder()
    { return 175; }

    /// <summary><inheritdoc/></summary>
    public override int GetDisplayWidth()
    { return 4; }

    /// <summary><inheritdoc/></summary>
    public override PropertyTypeEnum GetPropertyType()
    { return PropertyTypeEnum.Date; }

    /// <summary><inheritdoc/></summary>
    public override PluginWeb_Property CreateProperty()
    {
        // The property starts with null text and dropdown values; the date is filled in later by
        // PopulateValues.
        PluginWeb_Property uploadModel = new PluginWeb_Property();
        uploadModel.PropertyName = GetPropertyName();
        uploadModel.RequiredForAssetTypes = AssetCategoryConverter.FromAssetTypes(GetRequiredAssetTypes());

        uploadModel.PropertyDefinitionMasterID = GetMasterId();
        uploadModel.PropertyType = GetPropertyType();

        uploadModel.TextValue = null;
        uploadModel.DropdownValue = null;

        return uploadModel;
    }

    /// <summary><inheritdoc/></summary>
    public override bool IsApplicable(ProjectContext navisworks) { return true; }

    /// <summary><inheritdoc/></summary>
    public override bool CanEdit(ProjectContext navisworks, PluginWeb_File file, out string errorMessage)
    { errorMessage = string.Empty; return false; }

    /// <summary><inheritdoc/></summary>
    public override bool IsRequiredForFile(List<PluginWeb_Folder> availableFolders, PluginWeb_File file)
    { return false; }

    /// <summary><inheritdoc/></summary>
    public override void PopulateValues(ProjectContext navisworks, List<PluginWeb_File> files)
    {
        foreach (PluginWeb_File file in files)
        {
            // Files without a property of this definition are skipped.
            PluginWeb_Property carrier = GetFileProperty(file);
            if (carrier == null)
                continue;

            // Any exception is logged with the file's FileName, and the loop moves on to the next
            // file.
            try
            {
                // Parsing uses the current culture. A string that does not parse, or a null one,
                // leaves both values as CreateProperty set them.
                if (DateTime.TryParse(file.LastUpload, out DateTime result))
                {
                    carrier.DateTimeValue = result;
                    // TextValue holds the default ToString form of the parsed date.
                    carrier.TextValue = result.ToString();
                }
            }
            catch (Exception ex)
            { Logger.GetInstance().Log(StringTable.Get(-1974000988) + file.FileName, ex, false, true); }
        }
    }

    protected override bool TrySetValue(ProjectContext navisworks, PluginWeb_File file, PluginWeb_Property instance, object value, ref string error)
    {
        // CanEdit decides here. When it refuses, error starts with the file's name.
        if (!CanEdit(navisworks, file, out string _))
        {
            error = file.Name + StringTable.Get(-1974001072);
            return false;
        }

        return true;
    }

    /// <summary><inheritdoc/></summary>
    public override string GetDisplayValue(PluginWeb_File file)
    {
        // This returns null, not an empty string, when the file has no property or no parsed date.
        PluginWeb_Property instance = GetFileProperty(file);
        return instance?.DateTimeValue?.ToString();
    }

    /// <summary><inheritdoc/></summary>
    public override bool CanApplyToFiles(ProjectContext navisworks, List<PluginWeb_File> files) { return true; }
    #endregion override...
}
