using System.Collections.Generic;
using System.Linq;

using Calbedex.Plugins.Core.Shared.Models;

/// <summary>
///     The PluginItemCollection class. Given a Plugin_AbstractData and a
///     list of UploadItemBase, builds an ItemBinding for every item,
///     numbered by its position in the list.
/// </summary>
internal sealed class PluginItemCollection
{
	private readonly string _baseGuid;
	private readonly Plugin_AbstractData _baseAbstractData;

	/// <summary>
	/// Built once in the constructor; the list passed in is not kept.
	/// </summary>
	public System.Collections.Generic.IReadOnlyList<ItemBinding> Items;
	public bool IsLoaded;

	/// <summary>
	///     Constructor.
	/// </summary>
	public PluginItemCollection(Plugin_AbstractData plugin, List<UploadItemBase> refParam)
	{
		_baseAbstractData = plugin;
		_baseGuid = plugin.Guid;

		Items = BuildItems(refParam);
	}

	/// <summary>
	///     Given the items and the base Plugin_AbstractData,
	///     makes a list of ItemBinding.
	/// </summary>
	private List<ItemBinding> BuildItems(
			List<UploadItemBase> items)
	{
		// An empty list gives an empty Items list.
		var result = items
				.Select((x, idx) => ToItemBinding(x, idx))
				.ToList();

		return result;
	}

	/// <summary>
	///     Returns the base guid.
	/// </summary>
	public string GetGuid()
	{
		return _baseGuid;
	}

	/// <summary>
	///     Returns the plugin abstract data
	/// </summary>
	public Plugin_AbstractData GetPluginData()
	{
		return _baseAbstractData;
	}

	/// <summary>
	///     Gets a new ItemBinding with the plugin data as base.
	/// </summary>
	private ItemBinding ToItemBinding(UploadItemBase x, int index)
	{
		var baseData = GetPluginData();
		// The position in the list becomes the binding's id, so the third item gets "2".
		return new ItemBinding(baseData, x, index.ToString());
	}
}
