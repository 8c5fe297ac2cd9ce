/*
 * Resolves property assignments for the item at a given index under export options.
 */
using System.Collections.Generic;

internal interface IMappingResolver
{
    MappingResult ResolveAssignments(ExportOptions2 options, List<PropertyChangeSet> changes, List<ItemEntry> items, int index);
}
