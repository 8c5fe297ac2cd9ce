/*
 * Search criteria: a keyword, tags, and nullable bounds, so an unset limit differs from zero.
 */
using System.Collections.Generic;

internal sealed class SearchFilter {
    public string Keyword;
    public List<string> Tags;
    public double? MinValue;
    public double? MaxValue;
    public double? MinRange;
    public double? MaxRange;
}
