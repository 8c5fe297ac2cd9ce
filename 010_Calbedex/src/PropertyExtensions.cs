/*
 * Merges plugin properties by master id, tests ids for positive values, and converts EntityId to
 * and from a prefixed string.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal static class PropertyExtensions
{
	public static void AddOrUpdateProperty(this List<PluginWeb_Property> list, PluginWeb_Property prop)
	{
		// On a match, the existing entry stays in the list and is passed to CopySharedValues with
		// prop, and prop itself is not added.
		PluginWeb_Property properties = list.Find((PluginWeb_Property p) => p.PropertyDefinitionMasterID == prop.PropertyDefinitionMasterID);
		if (properties != null)
		{
			PluginWeb_Property.CopySharedValues(prop, properties);
		}
		else
		{
			list.Add(prop);
		}
	}

	/// <summary>
	/// Despite the name, this tests GetDefinitionId() &gt; 0.
	/// </summary>
	public static bool HasPositiveCount(this FileRuleBase val)
	{
		return val.GetDefinitionId() > 0;
	}

	public static bool HasPositiveCount<T>(this T val) where T : IStatusProvider
	{
		return val.GetStatus() > 0;
	}

	public static bool HasMasterId(this PluginWeb_Property val)
	{
		return val.PropertyDefinitionMasterID > 0;
	}

	public static string FormatId(EntityId guid)
	{
		return StringResolver.ResolveString(194175335) + guid;
	}

	public static EntityId ParseId(string guidString)
	{
		// Strips every occurrence of FormatId's prefix before parsing. Input that fails to parse
		// is logged and returns -1.
		if (EntityId.TryParse(guidString.Replace(StringResolver.ResolveString(194175335), string.Empty), out EntityId result))
		{
			return result;
		}
		Logger.LogDebug(StringResolver.ResolveString(194175256) + guidString + StringResolver.ResolveString(194127478), null);
		return -1L;
	}
}
