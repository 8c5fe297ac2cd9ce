/*
 * Builds one pair per input native file guid, in input order, and picks the source of each pair's
 * text by property id. BuildSheetMappings turns a property id into a catalog id through the
 * resolver's property names and PropertyCatalog, then passes the file guids to
 * BuildCustomMappings. BuildCustomMappings branches three ways: -1 uses a file rule, -2 to -5 use
 * ResolveSheetName, and any other id uses the property store's value map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.Dialog.Components.PropertyMapping;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal static class KeyValueBuilder
{
	public static List<KeyValueStringString> BuildCustomMappings(List<string> nativeFileGuids, string environmentKey, EntityId propertyId, ApplicationContext context)
	{
		var returnList = new List<KeyValueStringString>();

		// For -1, each file's value comes from the rule whose definition id is -1; if no such rule
		// exists, the pair carries null.
		if (propertyId.Equals((EntityId)(-1L)))
		{
			nativeFileGuids.ForEach(nativeFileGuid =>
			{
				PluginWeb_File webFile = context.GetItemResolver().GetFileByGuid(nativeFileGuid);
				FileRuleBase rule = context.GetItemResolver().FindRule(x => (long)x.GetDefinitionId() == (long)propertyId);
				returnList.Add(new KeyValueStringString(nativeFileGuid, rule?.GetFileValue(webFile)));
			});
			return returnList;
		}

		if (IsModel42Property(propertyId))
		{
			nativeFileGuids.ForEach(nativeFileGuid =>
			{
				string sheetName = ResolveSheetName(context.GetItemResolver().GetFileByGuid(nativeFileGuid), propertyId);
				returnList.Add(new KeyValueStringString(nativeFileGuid, sheetName));
			});
			return returnList;
		}

		Dictionary<string, string> valueLookup = context.GetPropertyStore().GetValueMap(environmentKey);
		// A guid missing from the environment's value map gets an empty string, not null.
		nativeFileGuids.ForEach(nativeFileGuid =>
			returnList.Add(new KeyValueStringString(nativeFileGuid, valueLookup.TryGetValue(nativeFileGuid, out string value) ? value : string.Empty)));

		return returnList;
	}

	public static List<KeyValueStringString> BuildSheetMappings(ApplicationContext context, EntityId propertyId, List<PluginWeb_File> webFiles)
	{
		KeyValueRpc_IdString matchedEntry = null;
		bool atLeastOne = false;
		// If several names share the id, the last one seen wins; if none match, the result is an
		// empty list.
		foreach (var entry in context.GetItemResolver().PropertyNames.GetPairs()
			.Where(x => (long)PropertyExtensions.ParseId(x.Key) == (long)propertyId))
		{
			matchedEntry = new KeyValueRpc_IdString(propertyId, entry.Value);
			atLeastOne = true;
		}
		if (!atLeastOne)
		{
			return new List<KeyValueStringString>();
		}

		var propertyIdToStringMap = PropertyCatalog.GetPropertyIds();
		EntityId binarySearchResult = 0L;

		// A linear search takes the first catalog id with the matched name. If nothing is found
		// the id stays 0, and a 0 id ends with an empty list.
		if (propertyIdToStringMap.Exists(x => x.Value == matchedEntry?.Value))
		{
			binarySearchResult = propertyIdToStringMap.Find(x => x.Value == matchedEntry?.Value).Key;
		}

		if (binarySearchResult.GetValue() == 0)
		{
			return new List<KeyValueStringString>();
		}

		return BuildCustomMappings(webFiles.Select(x => x.NativeFileGuid).ToList(), matchedEntry?.Value, binarySearchResult, context);
	}

	public static string ResolveSheetName(PluginWeb_File webFile, EntityId propertyId)
	{
		var modelName = AppUtils.StripSuffix(webFile.NativeCadName);
		if (webFile.SheetNumber == null)
		{
			return modelName;
		}

		var subIndex = GetSubIndex(propertyId);
		// The sub-index picks one of the combined names; for example, -4 selects the third. A list
		// shorter than the index throws ArgumentOutOfRangeException.
		return NameCombinator.CombinePairs(modelName, webFile.SheetNumber).ToList()[subIndex];
	}

	private static int GetSubIndex(EntityId customMappingPropertyId)
	{
		return ((long)customMappingPropertyId) switch
		{
			-2L => 0,
			-3L => 1,
			-4L => 2,
			-5L => 3,
			_ => 0
		};
	}

	private static bool IsModel42Property(EntityId propId)
	{
		return propId.GetValue() switch
		{
			-2L => true,
			-3L => true,
			-4L => true,
			-5L => true,
			_ => false
		};
	}

	public static int GetMinMappingIndex()
	{
		// Returns one below the smallest CustomMappingPropertyId value, e.g. -6 if the lowest is
		// -5. Cast<int> needs an int-backed enum.
		return Enum.GetValues(typeof(CustomMappingPropertyId)).Cast<int>().Min() - 1;
	}
}
