/*
 * Holds a title, a description and a string-to-string attribute map. The setters keep the given
 * references and check nothing, so any field may be null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Calbedex.Plugins.Core.Client.Shared.Models;

public sealed class ItemDescriptor
{
	private string title;

	private string description;

	private Dictionary<string, string> attributes;

	public string GetTitle()
	{
		return title;
	}

	public void SetTitle(string value)
	{
		title = value;
	}

	public string GetDescription()
	{
		return description;
	}

	public void SetDescription(string value)
	{
		description = value;
	}

	public Dictionary<string, string> GetAttributes()
	{
		return attributes;
	}

	public void SetAttributes(Dictionary<string, string> value)
	{
		attributes = value;
	}
}
