/*
 * String helpers, plus a builder that turns project metadata properties into a dropdown model with
 * the document's current metadata key preselected.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

internal static class PropertyHelpers
{
	public static string GetSegment(string text, string? separator, int index)
	{
		if (separator != null)
		{
			// ElementAt throws when index is past the last segment; a null separator returns the
			// text whole.
			return aak.hzr(text, separator).ElementAt(index);
		}
		return text;
	}

	public static string GetFileBaseName(string path)
	{
		return Path.GetFileNameWithoutExtension(path);
	}

	public static int GetStableHash(string value)
	{
		// unchecked lets the constant product and the addition wrap around instead of throwing on
		// overflow.
		return unchecked(-1407724873 * -1521134295 + value.GetHashCode());
	}

	public static BoxPropertyDropdown BuildDropdown(IProjectMetadata metadata, IDocumentInfo? document)
	{
		BoxPropertyDropdown boxPropertyDropdown = new BoxPropertyDropdown
		{
			OriginalKey = document?.Metadata().Key,
			SelectedKey = document?.Metadata().Key
		};
		BoxPropertyDropdown boxPropertyDropdown2 = boxPropertyDropdown;
		// A null metadata or a null property list leaves Entries null rather than empty; each
		// entry uses the property key as both Key and Id.
		List<BoxPropertyDropdownEntry>? list = metadata?.GetProperties()?.Select(property => new BoxPropertyDropdownEntry
		{
			Key = property?.Key,
			DisplayValue = property?.Value,
			Id = property?.Key
		}).ToList();
		boxPropertyDropdown2.Entries = list;
		// With no document, the selected entry still exists but all its fields are null.
		boxPropertyDropdown.SelectedEntry = new BoxPropertyDropdownEntry
		{
			Id = document?.Metadata().Key,
			DisplayValue = document?.Metadata().Value,
			Key = document?.Metadata().Key
		};
		return boxPropertyDropdown;
	}
}
