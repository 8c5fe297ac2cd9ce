/*
 * Import entry holding a name, path, source, measurement records and import options.
 */
using System.Collections.Generic;

internal sealed class ImportRecord
{
    public string Name;
    public string Path;
    public string Source;
    public List<MeasurementRecord> Items;
    public ImportOptions Options;
}
