/*
 * Resolves a mapping result from a source, lists of settings and items, and an index.
 */
using System.Collections.Generic;

internal interface IMappingResolver
{
    MappingResult Resolve(MappingSource source, List<ExportSettings> settings, List<ExportItem> items, int index);
}
