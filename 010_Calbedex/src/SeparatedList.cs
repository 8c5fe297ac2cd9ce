/*
 * A list of ArchiveHeader entries whose ToString puts each entry's text on its own line, with a
 * trailing newline after every entry; an empty list yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

[VersionAttribute(1)]
[DataBlobAttribute(0)]
internal sealed class SeparatedList : List<ArchiveHeader>
{
	public SeparatedList(int capacity) : base(capacity) { }

	public override string ToString()
	{
		string text = string.Empty;
		foreach (ArchiveHeader header in this)
		{
			text = text + header.ToString() + Environment.NewLine;
		}
		return text;
	}
}
