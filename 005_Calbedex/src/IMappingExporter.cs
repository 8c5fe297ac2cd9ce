/*
 * Exports element properties through a host that supports custom columns.
 */
using System.Collections.Generic;

public interface IMappingExporter
{
    void ExportMappings(ICustomColumnHost host, ElementHandle element, List<BoxPropertyInfo> properties);
}
