/*
 * Extension methods that turn property lists into PluginWeb_Property lists by passing each entry
 * to PluginWeb_Property.From.
 */
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal static class PluginWebConversions
{
	public static List<PluginWeb_Property> ToPluginWebProperties(this List<BoxCadProperty> properties)
	{
		return properties.ConvertAll<PluginWeb_Property>((BoxCadProperty property) => PluginWeb_Property.From(property, property));
	}

	public static List<PluginWeb_Property> ToPluginWebProperties(this List<IPropertyGroup> groups, List<IDatedItem> items)
	{
		// Each item is paired with the first group whose status equals its own, or null if none
		// does; a null items list yields null.
		return items?.ConvertAll<PluginWeb_Property>((IDatedItem item) => PluginWeb_Property.From(groups.FirstOrDefault((IPropertyGroup group) => group.GetStatus() == item.GetStatus()), item));
	}
}
