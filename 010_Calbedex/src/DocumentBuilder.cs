using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Creates script records from replacements, element configurations and properties.
/// </summary>
internal sealed class DocumentBuilder : IRecordFactory
{
    public ScriptBuilder CreateRecord(ReplacementMap replacements, List<ElementConfig> elements, List<EntityProperty> properties, int order)
    {
        // The elements list is copied, so later changes to the caller's list do not reach the
        // record.
        ay record = new ay(replacements, elements.ToList(), properties);
        record.csw(true);
        record.csy(order);
        return record;
    }
}
