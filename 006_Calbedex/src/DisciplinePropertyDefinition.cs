/*
 * Defines the text property that records a file's discipline during upload, under id -994
 * (CustomPropertyId.Discipline). The static constructor fixes the name and id, and CreateProperty
 * builds an empty property from the Get* descriptors. AssignDisciplines fills in values from the
 * default metadata selection, and HasAnyValue, GetValueText and GetDisciplineValue read them back.
 * Bulk apply and folder validation are always refused.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using Calbedex.Plugins.Core.RPC;

internal sealed partial class DisciplinePropertyDefinition : PropertyDefinitionBase
{
    /// <summary>
    /// Runs once, before the type is first used, so the name is translated a single time.
    /// </summary>
    static DisciplinePropertyDefinition()
    {
        propertyName = LocalizedStrings.Translate("dcname");
        disciplineId = -994;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetPropertyName()
    {
        return propertyName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override EntityId GetDefinitionId()
    {
        return (EntityId)disciplineId;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override List<AssetType> GetAssetCategories()
    {
        // Each call returns a new list. CreateProperty marks the property required for Drawing and
        // View.
        return new List<AssetType>
        {
            AssetType.Drawing,
            AssetType.View,
        };
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override int GetMaxLength()
    {
        return 100;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override int GetSortOrder()
    {
        // Places Discipline just ahead of SubDiscipline, which uses 20.
        return 19;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override PropertyTypeEnum GetPropertyType()
    {
        return PropertyTypeEnum.Text;
    }

    public override PluginWeb_Property CreateProperty()
    {
        var property = new PluginWeb_Property();
        property.PropertyName = GetPropertyName();
        property.RequiredForAssetTypes = AssetCategoryConverter.ToRequiredAssetTypes(GetAssetCategories());
        property.PropertyDefinitionMasterID = GetDefinitionId();
        property.PropertyType = GetPropertyType();
        property.TextValue = null;
        property.DropdownValue = null;
        return property;
    }

    public static string GetDisciplineValue(PluginWeb_File file)
    {
        // Uses the id directly, so no instance is needed. A null file yields null.
        PluginWeb_Property property = file?.GetPropertyIfExists((EntityId)(-994L));
        if (property != null && property.TextValue != null)
        {
            return property.TextValue;
        }
        return null;
    }

    public override bool CanApplyToAllFiles(ProjectContext context, PluginWeb_File file, out string message)
    {
        // Always refuses with a fixed string table message, so a discipline cannot be copied to
        // every file at once.
        message = StringTable.GetString(-1973999781);
        return false;
    }

    public override bool ValidateFolders(List<PluginWeb_Folder> folders, PluginWeb_File file)
    {
        return false;
    }

    public override bool HasAnyValue(ProjectContext context)
    {
        // Returns true at the first file with non-blank text. Files lacking the property are
        // skipped, and an empty upload list gives false.
        foreach (var uploadFile in context.GetUploadData().FilesToUpload)
        {
            var property = uploadFile.GetPropertyIfExists(GetDefinitionId());
            if (property == null)
            {
                continue;
            }
            if (!string.IsNullOrWhiteSpace(property.TextValue))
            {
                return true;
            }
        }
        return false;
    }

    public override void AssignDisciplines(ProjectContext context, List<PluginWeb_File> files)
    {
        var selection = context.GetUploadData().DefaultMetadataConfiguration.GetDisciplineSelection();
        if (selection == null) return;

        foreach (var uploadFile in files)
        {
            var property = GetFileProperty(uploadFile);
            if (property == null) continue;
            // Constant mode writes the same value to every file, even an empty one, and skips the
            // parameter lookup.
            if (selection.ConstantDiscipline)
            {
                property.TextValue = selection.ConstantValueDiscipline;
                continue;
            }
            // With no parameter name chosen, the file keeps its current value. Otherwise the value
            // comes from that file's parameter, found by its Guid.
            if (!string.IsNullOrWhiteSpace(selection.Discipline))
            {
                property.TextValue = context.GetFileParameterResolver().ResolveValue(uploadFile.Guid, selection.Discipline);
            }
        }
    }

    protected override bool TrySetValue(ProjectContext context, PluginWeb_File file, PluginWeb_Property property, object value, ref string error)
    {
        if (property == null)
        {
            error = file.Name + StringTable.GetString(-1973999850);
            return false;
        }

        // Convert.ToString on a null object gives an empty string, so clearing sets "" rather than
        // null.
        property.TextValue = System.Convert.ToString(value);
        return true;
    }

    public override string GetValueText(PluginWeb_File file)
    {
        // Returns null, not an empty string, when the property or its text is missing.
        var value = GetDisciplineValue(file);
        return value;
    }

    public override bool IsValidSelection(ProjectContext context, List<PluginWeb_File> files)
    {
        return true;
    }
}
