/*
 * Defines a text property, master id -991, that is always available and is filled from each file's
 * Name. __n2093657f26edab1e3c39615c refuses every file with a reason formatted from
 * SessionInfo.jya(), yet ApplyPropertyValue writes the new value without calling it. Only the
 * property's TextValue changes, not the file's Name, so the next FillFileProperties overwrites the
 * stored value with Name again.
 */
using Calbedex.Plugins.Core.RPC;
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed partial class TextPropertyDefinition
  : PropertyDefinitionBase
{
  public TextPropertyDefinition()
  {
    textPropertyName = LocalizedStrings.dfw(StringTable.nji(-1974001576));
  }

  public override string GetPropertyName()
  {
    string _result = textPropertyName;
    return _result;
  }

  public override EntityId GetDefinitionMasterId()
  {
    return (EntityId)(-991L);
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
    return 225;
  }

  public override int GetDataGroup()
  {
    return 1;
  }

  public override PropertyTypeEnum GetPropertyType()
  {
    return PropertyTypeEnum.Text;
  }

  public override PluginWeb_Property CreatePropertyDefinition()
  {
    PluginWeb_Property pluginWeb_Property = new PluginWeb_Property();
    pluginWeb_Property.PropertyName = GetPropertyName();
    pluginWeb_Property.RequiredForAssetTypes = AssetCategoryConverter.srh(GetRequiredAssetTypes());
    pluginWeb_Property.PropertyDefinitionMasterID = GetDefinitionMasterId();
    pluginWeb_Property.PropertyType = GetPropertyType();
    pluginWeb_Property.TextValue = null;
    pluginWeb_Property.DropdownValue = null;
    return pluginWeb_Property;
  }

  public override bool IsAvailableFor(ProjectContext context)
  {
    return true;
  }

  public override bool __n2093657f26edab1e3c39615c(ProjectContext context, PluginWeb_File file, out string reason)
  {
    // SessionInfo.jya() is the single format argument; the result is false for every file.
    reason = string.Format(StringTable.nji(-1974001553), SessionInfo.jya());
    return false;
  }

  public override bool ShouldIncludeFolder(List<PluginWeb_Folder> folders, PluginWeb_File file)
  {
    return false;
  }

  public override void FillFileProperties(ProjectContext context, List<PluginWeb_File> filesList)
  {
    foreach (PluginWeb_File pluginWeb_File in filesList)
    {
      PluginWeb_Property pluginWeb_Property = pyb(pluginWeb_File);
      if (pluginWeb_Property == null)
      {
        continue;
      }
      try
      {
        pluginWeb_Property.TextValue = pluginWeb_File.Name;
      }
      catch (Exception ex)
      {
        Logger.ooh().oom(StringTable.nji(-1974001634) + pluginWeb_File.FileName, ex, false, true);
      }
    }
  }

  protected override bool ApplyPropertyValue(ProjectContext context, PluginWeb_File file, PluginWeb_Property property, object newValue, ref string message)
  {
    // Convert.ToString turns a null value into an empty string and a number such as 12 into "12".
    // The passed-in property is ignored, and pyb looks up the file's own property again.
    string value = Convert.ToString(newValue);
    PluginWeb_Property pluginWeb_Property = pyb(file);
    if (pluginWeb_Property != null)
    {
      pluginWeb_Property.TextValue = value;
      return true;
    }

    return false;
  }

  public override string GetFileValue(PluginWeb_File file)
  {
    PluginWeb_Property pluginWeb_Property = pyb(file);
    if (pluginWeb_Property != null)
    {
      string textValue = pluginWeb_Property.TextValue;
      return textValue;
    }

    // A missing property is logged with the file's GUID, and null is returned, so callers must
    // handle null.
    Logger.ooh().oom(StringTable.nji(-1974001208) + file.Guid + StringTable.nji(-1974001191), null, true, true);
    return null;
  }

  public override bool ValidateFileBatch(ProjectContext context, List<PluginWeb_File> filesList)
  {
    return true;
  }
}
