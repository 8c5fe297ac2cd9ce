using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class ResultItem
{
    public string Title;
    public string Description;
    public string Hint;
    public ViewSettings Icon;
    public SearchFilter Options;
}
