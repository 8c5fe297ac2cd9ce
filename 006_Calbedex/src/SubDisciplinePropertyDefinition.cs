/*
 * Text property holding a file's sub-discipline during upload, under id -993
 * (CustomPropertyId.Subdiscipline). It mirrors the discipline definition: a static constructor
 * fixes the name and id, and CreateProperty builds an empty property. AssignSubDisciplines fills
 * in values from the shared discipline selection, and HasAnyValue and GetValueText read them back.
 * Bulk apply and folder validation are always refused.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using Calbedex.Plugins.Core.RPC;

internal sealed partial class SubDisciplinePropertyDefinition : PropertyDefinitionBase
{
    static SubDisciplinePropertyDefinition()
    {
        // Static, so the translated name is fixed when the type is first used.
        propertyName = LocalizedStrings.Translate("sdname");
        subDisciplineId = -993;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetPropertyName()
    {
        return propertyName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override EntityId GetDefinitionId()
    {
        return (EntityId)subDisciplineId;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override List<AssetType> GetAssetCategories()
    {
        // Each call returns a fresh list. These two types feed RequiredForAssetTypes in
        // CreateProperty.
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
        // Sorts after Discipline, which returns 19.
        return 20;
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

    public static string GetSubDisciplineValue(PluginWeb_File file)
    {
        // Looks up -993 directly, the same id as subDisciplineId. A null file, a missing property
        // or null text all give null.
        PluginWeb_Property property = file?.GetPropertyIfExists((EntityId)(-993L));
        if (property != null && property.TextValue != null)
        {
            return property.TextValue;
        }
        return null;
    }

    public override bool CanApplyToAllFiles(ProjectContext context, PluginWeb_File file, out string message)
    {
        // Bulk apply is always refused with a string table message. The out value is set on every
        // call.
        message = StringTable.GetString(-1973999781);
        return false;
    }

    public override bool ValidateFolders(List<PluginWeb_Folder> folders, PluginWeb_File file)
    {
        return false;
    }

    public override bool HasAnyValue(ProjectContext context)
    {
        // Stops at the first upload file whose text is non-blank. Whitespace-only values count as
        // empty, so files holding only "  " give false.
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

    public override void AssignSubDisciplines(ProjectContext context, List<PluginWeb_File> files)
    {
        // Reads the same selection object as the discipline definition, but uses its SubDiscipline
        // fields.
        var selection = context.GetUploadData().DefaultMetadataConfiguration.GetDisciplineSelection();
        if (selection == null) return;

        foreach (var uploadFile in files)
        {
            var property = GetFileProperty(uploadFile);
            if (property == null) continue;
            // A constant sub-discipline overrides per-file parameter values for every file that
            // has the property.
            if (selection.ConstantSubDiscipline)
            {
                property.TextValue = selection.ConstantValueSubDiscipline;
                continue;
            }
            // A blank parameter name leaves each file's existing text untouched.
            if (!string.IsNullOrWhiteSpace(selection.SubDiscipline))
            {
                property.TextValue = context.GetFileParameterResolver().ResolveValue(uploadFile.Guid, selection.SubDiscipline);
            }
        }
    }

    protected override bool TrySetValue(ProjectContext context, PluginWeb_File file, PluginWeb_Property property, object value, ref string error)
    {
        if (property == null)
        {
            // Builds the error from file.Name, so this path needs a non-null file.
            error = file.Name + StringTable.GetString(-1973999850);
            return false;
        }

        // A null value becomes an empty string through Convert.ToString(object).
        property.TextValue = System.Convert.ToString(value);
        return true;
    }

    public override string GetValueText(PluginWeb_File file)
    {
        // Reads through GetFileProperty instead of the fixed-id lookup in GetSubDisciplineValue.
        PluginWeb_Property property = GetFileProperty(file);
        if (property != null)
        {
            return property.TextValue;
        }
        return null;
    }

    public override bool IsValidSelection(ProjectContext context, List<PluginWeb_File> files)
    {
        return true;
    }
}
