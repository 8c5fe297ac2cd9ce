/*
 * Compares named numeric values and loads scene lists for clash results. The two update methods
 * scan a list against one key/value pair and append a message line to the shared StringBuilder. A
 * line is added for each value within CloseInUnits' tolerance and, separately, for each equal
 * name. get_clash_result_properties fetches a SceneLists by item reference and model file, and
 * turns missing lists into empty ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal static class MathHelper
{
	public static void updateKeyValueClashResultResults(KeyValuePair<string, double> keyValuePair, List<DocumentRecord> reports, StringBuilder sb)
	{
		foreach (var report in reports)
		{
			// Closeness and name equality are checked separately, so one report can add two lines.
			// GetAmount() must have a value here.
			if (CloseInUnits(keyValuePair.Value, report.GetAmount().Value))
				sb.AppendLine(Messages.CreateWithTwoTexts(DropdownBuilder.FormatWithValue(keyValuePair.Key, keyValuePair.Value), DropdownBuilder.FormatWithValue(report.Name, report.GetAmount().Value)).GetText());
			if (keyValuePair.Key == report.Name )
				sb.AppendLine(Messages.CreateWithTwoTextsAlt(DropdownBuilder.FormatWithValue(keyValuePair.Key, keyValuePair.Value), DropdownBuilder.FormatWithValue(report.Name, report.GetAmount().Value)).GetText());

		}
	}
	public static void updateKeyValueForGroupComparison(
		KeyValuePair<string, double>                    keyValuePair,
		List<KeyValuePair<string, double>>              Group,
		StringBuilder                                      sb)
	{
		foreach (var key in Group)
		{
			if (CloseInUnits(keyValuePair.Value, key.Value))
				sb.AppendLine(Messages.CreateWithTwoTextsThird(DropdownBuilder.FormatWithValue(keyValuePair.Key, keyValuePair.Value), DropdownBuilder.FormatWithValue(key.Key, key.Value)).GetText());

			// As above, a pair that is both close and equal in name appends both message forms.
			if (keyValuePair.Key == key.Key) sb.AppendLine(Messages.CreateWithTwoTextsFourth(DropdownBuilder.FormatWithValue(keyValuePair.Key, keyValuePair.Value), DropdownBuilder.FormatWithValue(key.Key, key.Value)).GetText());
		}
	}

	public static bool CloseInUnits(double first, double second)
	{
		var firstDouble  = first;
		var secondDouble = second;
		// The difference is rounded to 5 decimals before the strict test. For example, 1.0 and
		// 1.19999999 differ by 0.19999999, which rounds to 0.2 and so is not close.
		return Math.Round(Math.Abs(firstDouble - secondDouble), 5) < 0.200;
	}
	public static bool is_matching_distance_and_size_clash_result(
		string   s1
		, double d1
		, string s2
		, double d2
	)
	{
		var d1_temp = d1;
		var d2_temp = d2;
		// Rounding to 3 decimals treats differences under 0.0005 as zero, and the names must also
		// be equal.
		if (Math.Round(Math.Abs(d1_temp - d2_temp), 3) == 0.0)
			if (s1 == s2)
				return true;
		return false;
	}
	public static SceneLists get_clash_result_properties(IProjectApi doc, ItemResolver test)
	{
		string guid     = default;
		var    assetMap = new SceneLists();
		assetMap.SetGroups(new List<SceneGroup>());
		assetMap.SetEntries(new List<DocumentRecord>());
		var result = assetMap;
		try
		{
			// Without a model file, guid keeps its default of null.
			var fileForComp = test.Files.FirstOrDefault(_ => _.IsModel())?.NativeFileGuid;
			guid = fileForComp ?? guid;

			var found = doc.GetItemByName(test.Reference.Id
						       , guid);
			found.SetGroups(found.GetGroups() ?? new List<SceneGroup>());
			found.SetEntries(found.GetEntries() ?? new List<DocumentRecord>());
			result = found;
		}
		catch (Exception e)
		{
			Logger.LogFatal(StringResolver.ResolveString(194168653), e);
			return result;
		}

		// Drops null entries and entries without an amount, so GetAmount().Value can be read on
		// everything that remains.
		result.SetEntries(result.GetEntries() is null
				      ? new List<DocumentRecord>()
				      : result.GetEntries().Where(key
					     => key != null && key.GetAmount().HasValue
				).ToList());
		result.SetGroups(result.GetGroups() ?? new List<SceneGroup>());

		return result;
	}

	public static string? GetPropertyDropdownValue(AssetEntry2           root
											     , Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_File test)
	{
		// Returns null when the file lacks this property or when no section's Guid matches the
		// selected dropdown entry.
		var standardsProperty = test.GetPropertyIfExists((EntityId) (-997L));
		if (standardsProperty == null)
			return null;

		var selectedStandard = standardsProperty.DropdownValue.SelectedEntry.Id;

		var relevantSection = root.GetSections().Find(section => section.Guid == selectedStandard);

		return relevantSection?.Label;
	}
}
