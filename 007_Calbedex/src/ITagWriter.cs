using System;
using System.Collections.Generic;
using System.IO;

internal interface ITagWriter
{
    void AddEntry(TagCategory category, string entry);
    void AddEntries(TagCategory category, IEnumerable<string> entries);
    bool HasEntry(string entry);
}
