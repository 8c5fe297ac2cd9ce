/*
 * An XML element node that holds a name, a label and a numeric value, all checked on construction.
 * ToXml adds the three as attributes to the element built by the base class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Calbedex.Plugins.Core.Client.Shared.Models;

internal sealed class LabeledMeasure : IElementNode
{
	private readonly string name;

	private readonly double value;

	private string label;

	public LabeledMeasure(string name, string label, double value)
	{
		if (string.IsNullOrWhiteSpace(name))
		{
			throw new ArgumentException(StringResolver.ResolveString(194162679));
		}
		if (string.IsNullOrWhiteSpace(label))
		{
			throw new ArgumentException(StringResolver.ResolveString(194162574));
		}
		// Rejects NaN and both infinities, so only finite numbers reach the XML; the resolved name
		// used for the value's attribute also appears in this error message.
		if (double.IsNaN(value) || double.IsPositiveInfinity(value) || double.IsNegativeInfinity(value))
		{
			throw new ArgumentException(string.Format(StringResolver.ResolveString(194162597), StringResolver.ResolveString(194164737), value));
		}
		this.name = name;
		SetLabel(label);
		this.value = value;
	}

	public override string ElementName => StringResolver.ResolveString(194165732);

	public string GetLabel()
	{
		return label;
	}

	/// <summary>
	/// The label is set only here and from the constructor, after the blank check has passed.
	/// </summary>
	private void SetLabel(string value)
	{
		label = value;
	}

	public override XElement ToXml()
	{
		XElement xElement = base.ToXml();
		xElement.SetAttributeValue(StringResolver.ResolveString(194120453), name);
		xElement.SetAttributeValue(StringResolver.ResolveString(194165720), GetLabel());
		xElement.SetAttributeValue(StringResolver.ResolveString(194164737), value);
		return xElement;
	}
}
