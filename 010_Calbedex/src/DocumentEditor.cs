/*
 * Stores an entity id, visibility and locking flags and two string lists for the IVisibilityFlags
 * contract, with plain getters and setters and no validation or change notification.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Calbedex.Plugins.Core.Client.Shared.Models;

internal sealed class DocumentEditor : IVisibilityFlags
{
	private EntityId document;

	private bool hidden;

	/// <summary>
	/// locked (IsLocked/SetLocked) and isLocked (GetIsLocked/SetIsLocked) are separate fields, and
	/// setting one leaves the other unchanged.
	/// </summary>
	private bool locked;

	private bool selectable;

	private bool isEnabled;

	private bool isLocked;

	/// <summary>
	/// The list setters keep the caller's list reference, so later changes to that list show
	/// through the getters; both lists are null until set.
	/// </summary>
	private List<string> tags;

	private List<string> aliases;

	[SpecialName]
	public EntityId GetDocument()
	{
		return document;
	}

	[SpecialName]
	public void SetDocument(EntityId value)
	{
		document = value;
	}

	[SpecialName]
	public bool IsHidden()
	{
		return hidden;
	}

	[SpecialName]
	public void SetHidden(bool value)
	{
		hidden = value;
	}

	[SpecialName]
	public bool IsLocked()
	{
		return locked;
	}

	[SpecialName]
	public void SetLocked(bool value)
	{
		locked = value;
	}

	[SpecialName]
	public bool IsSelectable()
	{
		return selectable;
	}

	[SpecialName]
	public void SetSelectable(bool value)
	{
		selectable = value;
	}

	public bool GetIsEnabled()
	{
		return isEnabled;
	}

	public void SetIsEnabled(bool value)
	{
		isEnabled = value;
	}

	public bool GetIsLocked()
	{
		return isLocked;
	}

	public void SetIsLocked(bool value)
	{
		isLocked = value;
	}

	[SpecialName]
	public List<string> GetTags()
	{
		return tags;
	}

	[SpecialName]
	public void SetTags(List<string> value)
	{
		tags = value;
	}

	[SpecialName]
	public List<string> GetAliases()
	{
		return aliases;
	}

	[SpecialName]
	public void SetAliases(List<string> value)
	{
		aliases = value;
	}
}
