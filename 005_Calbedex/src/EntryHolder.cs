/*
 * Carries a settable list of SourceFile entries, which starts null.
 */
using System.Collections.Generic;

public sealed class EntryHolder
{
    public List<SourceFile> Entries { get; set; }
}
