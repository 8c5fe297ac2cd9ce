/*
 * Defines a property, under master id -996, whose text value holds a file's folder path and whose
 * editability depends on FeatureFlags.hnf() and the file's folder id. FillFileProperties fills the
 * property that pyb returns for each file. It marks the property editable, with a fixed text, only
 * when the flag is on and FolderID is -1. __n2093657f26edab1e3c39615c later reads that IsEditable
 * flag. ApplyPropertyValue moves a file to a new folder id and copies the looked-up path into both
 * the file and its property. ValidateFileBatch sends file names and folder ids to context.kev and
 * records the results per GUID under validationCategory.
 */
using System;
using Calbedex.Plugins.Core.RPC;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed partial class ColorPropertyDefinition
	: PropertyDefinitionBase
{
  public ColorPropertyDefinition()
  {
    colorPropertyName = LocalizedStrings.dfw(StringTable.nji(-1974000452));
    editableTextValue = LocalizedStrings.dfw(StringTable.nji(-1974000575));
    notEditableReason = LocalizedStrings.dfw(StringTable.nji(-1974000541));
    validationCategory = StringTable.nji(-1974000588);
  }

  public override string GetPropertyName()
  {
    string _result = colorPropertyName;
    return _result;
  }

  public override EntityId GetDefinitionMasterId()
  {
    return (EntityId)(-996L);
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

  public override int GetSortOrder()
  {
    return 350;
  }

  public override int GetDataGroup()
  {
    return 3;
  }

  public override PropertyTypeEnum GetPropertyType()
  {
    return PropertyTypeEnum.Color;
  }

  public override PluginWeb_Property CreatePropertyDefinition()
  {
    PluginWeb_Property pluginWeb_Property = new PluginWeb_Property();
    pluginWeb_Property.PropertyName = GetPropertyName();
    pluginWeb_Property.PropertyDefinitionMasterID = GetDefinitionMasterId();
    pluginWeb_Property.PropertyType = GetPropertyType();
    pluginWeb_Property.TextValue = null;
    pluginWeb_Property.RequiredForAssetTypes = AssetCategoryConverter.srh(GetRequiredAssetTypes());
    pluginWeb_Property.DropdownValue = null;

    return pluginWeb_Property;
  }

  public override void FillFileProperties(ProjectContext context, List<PluginWeb_File> filesList)
  {
    foreach (PluginWeb_File pluginWeb_File in filesList)
    {
      // Files for which pyb returns no property are skipped and left unchanged.
      PluginWeb_Property pluginWeb_Property = pyb(pluginWeb_File);
      if (pluginWeb_Property == null)
      {
        continue;
      }
      if (FeatureFlags.hnf())
      {
        EntityId? folderId = pluginWeb_File.FolderID;
        // Only a FolderID of -1 counts as editable. For example, FolderID -1 with the flag on
        // gives IsEditable true and the fixed text, while FolderID 7 or a null FolderID falls
        // through to the read-only branch with the file path as text.
        if (folderId.HasValue && (long)folderId.Value == -1L)
        {
          pluginWeb_Property.IsEditable = true;
          pluginWeb_Property.TextValue = editableTextValue;
          continue;
        }
      }
      pluginWeb_Property.IsEditable = false;
      pluginWeb_Property.EditableReason = notEditableReason;
      pluginWeb_Property.TextValue = pluginWeb_File.Path;
    }
  }

  public override bool __n2093657f26edab1e3c39615c(ProjectContext context, PluginWeb_File file, out string reason)
  {
    reason = string.Empty;
    // With the flag off the answer is false whatever the file's state, and the flag's message is
    // appended to the empty reason.
    if (!FeatureFlags.hnf())
    {
      reason += StringTable.nji(-1974000169);
      return false;
    }

    PluginWeb_Property pluginWeb_Property = pyb(file);
    if (pluginWeb_Property == null)
    {
      return false;
    }
    // The answer depends on the IsEditable value set by FillFileProperties, so that call must run
    // first. A missing property returns false with an empty reason.
    if (!pluginWeb_Property.IsEditable)
    {
      reason = notEditableReason;
    }

    return pluginWeb_Property.IsEditable;
  }

  public override bool ShouldIncludeFolder(List<PluginWeb_Folder> folders, PluginWeb_File file)
  {
    return true;
  }

  public override bool IsAvailableFor(ProjectContext context)
  {
    return FeatureFlags.hnf();
  }

  protected override bool ApplyPropertyValue(ProjectContext context, PluginWeb_File file, PluginWeb_Property property, object value, ref string message)
  {
    if (property != null)
    {
      // A read-only property still returns true, with a message that names the file; only a null
      // property makes the call return false.
      if (!property.IsEditable)
      {
        message = StringTable.nji(-1974000237) + file.Name;
        return true;
      }

      message = file.Name + StringTable.nji(-1974000199);
      // Convert.ToInt64 accepts numbers and numeric strings, so "42" becomes folder id 42, while a
      // non-numeric string throws after message is already set. The path is looked up before
      // FolderID is written and is then stored in both the file and the property, so GetFileValue
      // returns the new path.
      long num = Convert.ToInt64(value);
      string folderPath = FolderLookup.gao(new EntityId?((EntityId)num), context.kdg().gvj());
      file.FolderID = (EntityId)num;
      file.Path = folderPath;
      property.TextValue = folderPath;

      return true;
    }

    return false;
  }

  public override string GetFileValue(PluginWeb_File file)
  {
    PluginWeb_Property pluginWeb_Property = pyb(file);
    if (pluginWeb_Property != null)
    {
      return pluginWeb_Property.TextValue;
    }

    return string.Empty;
  }

  public override bool ValidateFileBatch(ProjectContext context, List<PluginWeb_File> filesList)
  {
    // Select is lazy, so this projection runs once for the foreach and again for ToList, building
    // new objects each time. A file with a null FolderID is sent as -1.
    IEnumerable<ValidateFileNameData> enumerable = filesList.Select((PluginWeb_File file) => new ValidateFileNameData
    {
      FileName = file.FileName,
      FolderID = (long)(file.FolderID ?? (EntityId)(-1L)),
      GUID = file.Guid
    });
    foreach (ValidateFileNameData model in enumerable)
    {
      // Each GUID first gets keh and kei calls with an empty message. The result pairs below go
      // through the same two calls: errors and server errors through kei, and warnings through
      // keh.
      context.keh(model.GUID, string.Empty, validationCategory);
      context.kei(model.GUID, string.Empty, validationCategory);
    }
    ValidationResult validationResult = context.kev(enumerable.ToList<ValidateFileNameData>());
    // A null result fails the batch after only the empty calls above; any other result returns
    // true, even when errors were recorded.
    if (validationResult == null)
    {
      return false;
    }
    if (validationResult.fileGUIDToError != null && validationResult.fileGUIDToError.Any())
    {
      foreach (KeyValueStringString current in validationResult.fileGUIDToError)
      {
        context.kei(current.Key, current.Value, validationCategory);
      }
    }
    if (validationResult.fileGUIDServerError != null && validationResult.fileGUIDServerError.Any())
    {
      foreach (KeyValueStringString current2 in validationResult.fileGUIDServerError)
      {
        context.kei(current2.Key, current2.Value, validationCategory);
      }
    }
    if (validationResult.fileGUIDToWarnings != null && validationResult.fileGUIDToWarnings.Any())
    {
      foreach (KeyValueStringString current3 in validationResult.fileGUIDToWarnings)
      {
        context.keh(current3.Key, current3.Value, validationCategory);
      }
    }

    return true;
  }
}
