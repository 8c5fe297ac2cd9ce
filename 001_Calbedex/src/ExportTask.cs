/*
 * Bundles a source IPluginHost2, an export target and a list of ServiceCommands held as Filters.
 */
using System.Collections.Generic;

public struct ExportTask
{
    public IPluginHost2 Source;
    public ExportTarget Target;
    public List<ServiceCommands> Filters;
}
