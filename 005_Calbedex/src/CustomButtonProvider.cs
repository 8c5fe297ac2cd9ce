/*
 * Defines a plugin button and its configure action: the id, icon, name, priority and placement
 * come from resources, while configuring analyses an element's added attributes, posts the
 * resulting list to its webview and returns the awaited reply.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class CustomButtonProvider : ICustomButtonProvider
{
	public void Configure(ElementHandle handle, System.Collections.Generic.List<string> addedAttributes)
	{
		var analyser = new LevelMappingService(handle, addedAttributes);
		var list = analyser.Analyse();

		var t = handle.Get_webview().Post_message<UploadDescriptor>(list);
		handle.Get_webview().Return_awaited_message(t);
	}

	public PluginWeb_CustomButton GetCustomButton()
	{
		var dto = new PluginWeb_CustomButton();
		dto.Id = ResourceStringCache.GetString(-1250866343);
		var icon = ResourceStringCache.GetString(-1250866356);
		dto.Icon = icon;
		dto.SortPriority = 1;
		dto.Name = ButtonResources.GroupMetadata.GetText();
		dto.Placement = ButtonPlacement.Default;

		return dto;
	}
}
