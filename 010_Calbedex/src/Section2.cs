/*
 * Mutable holder that pairs a title with a list of validation results, exposed through plain get
 * and set methods without checks.
 */
using System.Collections.Generic;

public sealed class Section2
{
	public string GetTitle()
	{
		return this.title;
	}

	public void SetTitle(string value)
	{
		this.title = value;
	}

	public List<ValidationResult3> GetChildren()
	{
		return this.children;
	}

	public void SetChildren(List<ValidationResult3> value)
	{
		this.children = value;
	}

	private string title;

	private List<ValidationResult3> children;
}
