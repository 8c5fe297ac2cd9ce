/*
 * Defines an integer property, master id -990, that is offered only when FeatureFlags.hng() is
 * true and whose text value is filled from each file's Version. Because
 * __n2093657f26edab1e3c39615c returns false for every file, ApplyPropertyValue never changes a
 * file and always reports failure. ValidateFileBatch accepts every batch as it is.
 */
using Calbedex.Plugins.Core.RPC;
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed partial class IntegerPropertyDefinition
	: PropertyDefinitionBase
{
  public IntegerPropertyDefinition()
  {
    integerPropertyName = LocalizedStrings.dfw(StringTable.nji(-1973996428));
  }

  public override string GetPropertyName()
  {
    string _result = integerPropertyName;
    return _result;
  }

  public override EntityId GetDefinitionMasterId()
  {
    return (EntityId)(-990L);
  }

  public override List<AssetType> GetRequiredAssetTypes()
  {
    List<AssetType> list = new List<AssetType>
		{
			AssetType.Model,

			AssetType.IFC,
			AssetType.Drawing,
			AssetType.View
		};

    return list;
  }

  public override int GetSortOrder()
  {
    return 75;
  }

  public override int GetDataGroup()
  {
    return 2;
  }

  public override PropertyTypeEnum GetPropertyType()
  {
    return PropertyTypeEnum.Integer;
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
    return FeatureFlags.hng();
  }

  public override bool __n2093657f26edab1e3c39615c(ProjectContext context, PluginWeb_File file, out string reason)
  {
    reason = string.Empty;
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
      // Files for which pyb returns nothing are skipped. An exception while reading Version is
      // logged with the file name, and the loop continues with the next file.
      PluginWeb_Property pluginWeb_Property = pyb(pluginWeb_File);
      if (pluginWeb_Property == null)
      {
        continue;
      }
      try
      {
        pluginWeb_Property.TextValue = pluginWeb_File.Version;
      }
      catch (Exception ex)
      {
        Logger.ooh().oom(StringTable.nji(-1974001157) + pluginWeb_File.FileName, ex, false, true);
      }
    }
  }

  protected override bool ApplyPropertyValue(ProjectContext context, PluginWeb_File file, PluginWeb_Property property, object value, ref string message)
  {
    // The check above returns false for every file, so this branch always runs: message gets the
    // file name plus a fixed suffix, and neither the file nor the property is changed.
    if (!__n2093657f26edab1e3c39615c(context, file, out string _))
    {
      message = file.Name + StringTable.nji(-1974001232);
      return false;
    }

    return true;
  }

  public override string GetFileValue(PluginWeb_File file)
  {
    PluginWeb_Property pluginWeb_Property = pyb(file);
    if (pluginWeb_Property != null)
    {
      string textValue = pluginWeb_Property.TextValue;
      return textValue;
    }

    // A missing property is logged with the file's GUID, and null is returned rather than an empty
    // string, so callers must handle null.
    Logger.ooh().oom(StringTable.nji(-1974001208) + file.Guid + StringTable.nji(-1974001306), null, true, true);
    return null;
  }

  public override bool ValidateFileBatch(ProjectContext context,  List<PluginWeb_File> filesList)
  {
    return true;
  }
}
