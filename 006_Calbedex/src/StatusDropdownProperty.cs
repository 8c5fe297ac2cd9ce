/*
 * Provides a view-status dropdown for models, IFC files, drawings and views. It applies only when
 * some pre-stored existing file requires a status code. ApplyToFiles copies a matching pre-stored
 * file's chosen status into each file's dropdown. TrySetPropertyValue selects an entry by key, and
 * TryValidateSelection requires a selection on every file whose property is present. Both write
 * paths set the selected entry, the selected key and the display text together, so the three never
 * disagree.
 */
using Calbedex.Plugins.Core.RPC;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class StatusDropdownProperty : PropertyDefinitionBase
{
    /// <summary>
    /// Static so that the static status helpers can read the property without an instance.
    /// </summary>
    private static readonly EntityId dropdownPropertyId = EntityId.ViewStatus;

    private string propertyName;

    public override string GetPropertyName()
    {
        return propertyName;
    }

    public override EntityId GetPropertyDefinitionId()
    {
        return dropdownPropertyId;
    }

    public override PropertyTypeEnum GetPropertyType()
    {
        return PropertyTypeEnum.Enum;
    }

    public override List<AssetType> GetRequiredAssetTypes()
    {
        return new List<AssetType>
        {
            AssetType.Model,
            AssetType.IFC,
            AssetType.Drawing,
            AssetType.View,
        };
    }

    public override int GetDisplayOrder()
    {
        return 200;
    }

    public override int GetColumnWidth()
    {
        return 5;
    }

    /// <summary>
    /// Each null-conditional step returns null if the file, the property, the dropdown or the
    /// selection is missing.
    /// </summary>
    public static string GetStatusCode(PluginWeb_File file)
    {
        return file?.GetPropertyIfExists(dropdownPropertyId)?.DropdownValue?.SelectedEntry?.Key;
    }

    public static string GetStatusDisplayValue(PluginWeb_File file)
    {
        return file?.GetPropertyIfExists(dropdownPropertyId)?.DropdownValue?.SelectedEntry?.DisplayValue;
    }

    public override void ApplyToFiles(ProjectContext opHandler, List<PluginWeb_File> selectedFiles)
    {
        foreach (PluginWeb_File file in selectedFiles)
        {
            PluginWeb_Property statusProperty = GetPropertyFromFile(file);
            if (statusProperty == null) continue;

            if (opHandler.GetModelDataHandler().GetPrestoredFiles() != null)
            {
                // Matches by external id, or takes any model box file when this file is a model.
                // The first match in list order wins.
                CAD_BoxFile cadFile = opHandler.GetModelDataHandler().GetPrestoredFiles().ExistingFiles.Find(existingBoxfile => existingBoxfile.ExternalID == file.ExternalID || (existingBoxfile.ModelFile && file.IsModel()));
                if (cadFile != null && cadFile.SelectedStatusID.HasValue)
                {
                    // The numeric status id is converted to a string to compare with entry keys.
                    // Without a dropdown or a matching key, the property is left as it was.
                    CAD_DropdownEntry selectedStatusEntry = cadFile.StatusDropdown?.Entries.Find(entry => entry.Key == cadFile.SelectedStatusID.Value.ToString());
                    if (selectedStatusEntry != null)
                    {
                        statusProperty.DropdownValue.SelectedEntry = selectedStatusEntry;
                        statusProperty.DropdownValue.SelectedKey = selectedStatusEntry.Key;
                        statusProperty.TextValue = selectedStatusEntry.DisplayValue;
                    }
                }
            }
        }
    }

    public override PluginWeb_Property CreateProperty()
    {
        CAD_Dropdown dropdownValueStatus = new CAD_Dropdown();
        dropdownValueStatus.Entries = validDropdownEntriesForPrestored;

        return new PluginWeb_Property
        {
            PropertyName = GetPropertyName(),
            RequiredForAssetTypes = AssetCategoryConverter.ToIdList(GetRequiredAssetTypes()),
            PropertyDefinitionMasterID = GetPropertyDefinitionId(),
            PropertyType = GetPropertyType(),
            DropdownValue = dropdownValueStatus,
            TextValue = null
        };
    }

    public override bool ValidateSingleFile(ProjectContext opHandler, PluginWeb_File file, out string errorMessage)
    {
        errorMessage = string.Empty;
        return true;
    }

    public override bool ShouldHideFile(List<PluginWeb_Folder> fullSelectedFolders, PluginWeb_File file)
    {
        return true;
    }

    public override string GetPropertyText(PluginWeb_File file)
    {
        return GetStatusDisplayValue(file);
    }

    /// <summary>
    /// Without a context or pre-stored files the property is unavailable. With them, one existing
    /// file that requires a status code is enough.
    /// </summary>
    public override bool IsApplicable(ProjectContext opHandler)
    {
        // only works if there are prestored files available
        if (opHandler != null && opHandler.GetModelDataHandler().GetPrestoredFiles() != null)
        {
            // if any existing file requires a status code
            return opHandler.GetModelDataHandler().GetPrestoredFiles().ExistingFiles.Exists(existingBoxfile => existingBoxfile.StatusCodeRequired);
        }
        else
        {
            return false;
        }
    }

    public override bool TryValidateSelection(PluginWeb_File file, PluginWeb_Property property, out string missingInformationToUser)
    {
        // A file without this property, or one with a selection, goes to the base check. A present
        // but unselected dropdown fails with a message naming the file.
        if (property == null || (property.DropdownValue != null && property.DropdownValue.SelectedEntry != null))
        {
            return base.TryValidateSelection(file, property, out missingInformationToUser);
        }
        missingInformationToUser = "For the file: " + file.Name + " the view status was not selected. Either all views should have a status or no view should have a status.";
        return false;
    }

    protected override bool TrySetPropertyValue(ProjectContext opHandler, PluginWeb_File file, PluginWeb_Property property, object optionValue, ref string fromFormatError)
    {
        if (property == null)
        {
            fromFormatError = StringTable.Get(-1974000375);
            return false;
        }

        // A non-string option value throws InvalidCastException here.
        string targetKey = (string)optionValue;
        CAD_DropdownEntry newSelectedDropdownEntry = property.DropdownValue.Entries.Find(entry => entry.Key == targetKey);

        // An unknown key leaves the property unchanged and reports the value that was requested.
        if (newSelectedDropdownEntry == null)
        {
            fromFormatError = string.Format(StringTable.Get(-1974000332), optionValue);
            return false;
        }

        property.DropdownValue.SelectedEntry = newSelectedDropdownEntry;
        property.DropdownValue.SelectedKey = newSelectedDropdownEntry.Key;
        property.TextValue = newSelectedDropdownEntry.DisplayValue;
        return true;
    }

    public override bool IsEnabledFor(ProjectContext opHandler, List<PluginWeb_File> selectedFiles)
    {
        return true;
    }
}
