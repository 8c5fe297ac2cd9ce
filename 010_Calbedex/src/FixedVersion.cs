/*
 * Version value that stands still: its key is one resolved string, it has no segments, it is never
 * a prerelease, and its next and previous versions are itself.
 */
using System.Collections.Generic;

internal sealed class FixedVersion : KeyedEquatable
{
	public sealed override string GetKey()
	{
		return StringResolver.ResolveString(194208412);
	}

	public sealed override IReadOnlyList<string> GetSegments()
	{
		// Returns a fresh empty list on each call.
		return new List<string>();
	}

	public sealed override ISemanticVersion GetNext()
	{
		return this;
	}

	public sealed override ISemanticVersion GetPrevious()
	{
		return this;
	}

	public sealed override bool IsPrerelease()
	{
		return false;
	}
}
