/*
 * Mutable holder pairing a name with a list of GroupItem; the getter returns the stored list
 * itself, so any change made to it changes the group.
 */
using System.Collections.Generic;
using System.Numerics;

public sealed class NamedItemGroup
{
	private string name;
	private List<GroupItem> items;

	public string GetName() {
		var @this = this;
		var value = @this.name;
		return value;
	}

	public void SetName(string value) {
		name = value;
	}

	public List<GroupItem> GetItems() {
		var @this = this;
		var value = @this.items;
		return value;
	}

	public void SetItems(List<GroupItem> value) {
		items = value;
	}
}
