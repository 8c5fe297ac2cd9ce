using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

public sealed class MetadataMap
{
	public Dictionary<string, string> GetTags()
	{
		// The getters return the stored dictionary itself, so a caller's changes show here. Both
		// fields are null until set.
		return this.tags;
	}

	public void SetTags(Dictionary<string, string> value)
	{
		this.tags = value;
	}

	public Dictionary<string, string> GetProperties()
	{
		return this.properties;
	}

	public void SetProperties(Dictionary<string, string> value)
	{
		this.properties = value;
	}

	private Dictionary<string, string> tags;

	private Dictionary<string, string> properties;
}
