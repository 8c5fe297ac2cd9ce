/*
 * Plain store of an upload's id, its hidden, locked and selectable flags, and two name lists,
 * exposed through get and set pairs for IVisibilityFlags.
 */
using System.Collections.Generic;

internal sealed class UploadSettings : IVisibilityFlags
{
	private EntityId     id;
	/// <summary>
	/// The three flags start as false until set.
	/// </summary>
	private bool         hidden;
	private bool         locked;
	private bool         selectable;
	/// <summary>
	/// Both lists are null until set and are kept by reference, so later changes to a passed list
	/// show through.
	/// </summary>
	private List<string> primaryNames;
	private List<string> secondaryNames;

	public EntityId GetId()
	{
		return id;
	}

	public void SetId(EntityId value)
	{
		id = value;
	}

	public bool IsHidden()
	{
		return hidden;
	}

	public void SetHidden(bool value)
	{
		hidden = value;
	}

	public bool IsLocked()
	{
		return locked;
	}

	public void SetLocked(bool value)
	{
		locked = value;
	}

	public bool IsSelectable()
	{
		return selectable;
	}

	public void SetSelectable(bool value)
	{
		selectable = value;
	}

	public List<string> GetPrimaryNames()
	{
		return primaryNames;
	}

	public void SetPrimaryNames(List<string> value)
	{
		primaryNames = value;
	}

	public List<string> GetSecondaryNames()
	{
		return secondaryNames;
	}

	public void SetSecondaryNames(List<string> value)
	{
		secondaryNames = value;
	}
}
