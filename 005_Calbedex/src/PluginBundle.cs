/*
 * Wraps one plugin data object together with attributes built from element data, and uses the
 * data's Guid as the bundle id. Each attribute receives the wrapped data plus its position in the
 * input list as a string key.
 */
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class PluginBundle
{
	private readonly string _id;
	private readonly Plugin_AbstractData _item;

	public IReadOnlyList<BIM_NavAttribute> Items;
	public bool IsEnabled = false;

	public PluginBundle(Plugin_AbstractData item, List<ElementData> attributes)
	{
		this._item = item;
		this._id = item.Guid;
		this.Items = this.Group_attributes_to_sections(attributes);
	}

	private List<BIM_NavAttribute> Group_attributes_to_sections(List<ElementData> attributes)
	{
		var datas = attributes;

		// ToList runs in the constructor after _item is assigned, so each attribute gets the data;
		// keys are 0-based, e.g. the third element gets "2".
		var attributeSections = datas.Select((data, index) =>
		{
			var item = this.GetPluginData();
			return new BIM_NavAttribute(item, data, index.ToString()); //Indexed string as attribute key
		}).ToList();

		return attributeSections;
	}

	public string GetGuid()
	{
		var @this = this;
		var id = @this._id;
		return id;
	}

	public Plugin_AbstractData GetPluginData()
	{
		var @this = this;
		var item = @this._item;
		return item;
	}
}
