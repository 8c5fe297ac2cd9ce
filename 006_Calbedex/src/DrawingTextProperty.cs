/*
 * Exposes the text of a file's drawing asset as a read-only text property with the fixed master id
 * -992, for drawing files only. It counts as applicable only while the settings hold at least one
 * drawing asset. PopulateValues fills each file's property from the drawing asset found by the
 * file's Guid. CanEdit always refuses, so TrySetValue never accepts a value, and the property is
 * never required for a file.
 */
using Calbedex.Plugins.Core.RPC;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System;
using System.Collections.Generic;

/// <summary>A text value taken from the drawing asset of the file.</summary>
internal sealed class DrawingTextProperty : PropertyDefinitionBase
{
    #region construction...

    private readonly string name;

    /// <summary><inheritdoc/></summary>
    public DrawingTextProperty()
    {
        // The display name is resolved once through the localized strings and reused for every
        // property built by CreateProperty.
        name = LocalizedStrings.GetString(StringTable.Get(-1973999539));
    }

    #endregion construction...

    #region override...

    /// <summary><inheritdoc/></summary>
    public override string GetPropertyName()
    { return name; }

    /// <summary><inheritdoc/></summary>
    public override EntityId GetMasterId()
    { return (EntityId)(-992L); }

    /// <summary><inheritdoc/></summary>
    public override List<AssetType> GetRequiredAssetTypes()
    {
        // Only Drawing is listed, so the property is required for no other asset type.
        return new List<AssetType>()
        {
            AssetType.Drawing,
        };
    }

    /// <summary><inheritdoc/></summary>
    public override int GetSortOrder()
    { return 100; }

    /// <summary><inheritdoc/></summary>
    public override int GetDisplayWidth()
    { return 15; }

    /// <summary><inheritdoc/></summary>
    public override PropertyTypeEnum GetPropertyType()
    { return PropertyTypeEnum.Text; }

    /// <summary><inheritdoc/></summary>
    public override PluginWeb_Property CreateProperty()
    {
        // The property starts with null text and dropdown values; text arrives later through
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
    public override bool CanEdit(ProjectContext navisworks, PluginWeb_File file, out string errorMessage)
    {
        // Editing is always refused. The message is formatted with the current account name.
        errorMessage = String.Format(StringTable.Get(-1973999823), SessionInfo.GetAccountName());
        return false;
    }

    /// <summary><inheritdoc/></summary>
    public override bool IsRequiredForFile(List<PluginWeb_Folder> availableFolders, PluginWeb_File file)
    { return false; }

    /// <summary><inheritdoc/></summary>
    public override bool IsApplicable(ProjectContext navisworks)
    { return navisworks.GetSettings().GetDrawingAssets().Count > 0; }

    /// <summary><inheritdoc/></summary>
    public override void PopulateValues(ProjectContext navisworks, List<PluginWeb_File> files)
    {
        foreach (PluginWeb_File file in files)
        {
            // A file without a property of this definition is skipped.
            PluginWeb_Property carrier = GetFileProperty(file);
            if (carrier == null)
                continue;

            // The drawing asset is looked up by the file's Guid. A missing asset is reported
            // through Assure with the file name, and the text then becomes null.
            DrawingAsset drawing = navisworks.GetSettings().GetDrawingAsset(file.Guid);
            Logger.Assure(drawing, StringTable.Get(-1974001439) + file.Name);
            carrier.TextValue = drawing?.Text;
        }
    }

    protected override bool TrySetValue(ProjectContext navisworks, PluginWeb_File file, PluginWeb_Property instance, object value, ref string error)
    {
        // CanEdit decides here. When it refuses, error starts with the file's name.
        if (!CanEdit(navisworks, file, out string _))
        {
            error = file.Name + StringTable.Get(-1974001482);
            return false;
        }

        instance.TextValue = (string)value;
        return true;
    }

    /// <summary><inheritdoc/></summary>
    public override string GetDisplayValue(PluginWeb_File file)
    {
        // A file without this property shows an empty string.
        PluginWeb_Property property = GetFileProperty(file);
        return property != null ? property.TextValue : string.Empty;
    }

    /// <summary><inheritdoc/></summary>
    public override bool CanApplyToFiles(ProjectContext navisworks, List<PluginWeb_File> files) { return true; }

    #endregion override...
}
