/*
 * Passes every unordered pair of the buffer's entries to LinkIfClose exactly once.
 */
using System.Collections.Generic;

internal sealed class CheckerBase_Placeholder : ProximityLinker
{
	public override void ApplyConstraints(EditBuffer buffer)
	{
		List<ModelItem2> entries = buffer.GetEntries();
		for (int i = 0; i < entries.Count - 1; i++)
		{
			ModelItem2 first = entries[i];
			// Starting j at i + 1 skips self-pairs and reversed duplicates: 4 entries give 6
			// calls, and fewer than 2 give none.
			for (int j = i + 1; j < entries.Count; j++)
			{
				ModelItem2 second = entries[j];
				LinkIfClose(first, second);
			}
		}
	}
}
