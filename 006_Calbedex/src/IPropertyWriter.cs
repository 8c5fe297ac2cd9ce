/*
 * Writes property entries to a target through upload callbacks.
 */
using System.Collections.Generic;

public interface IPropertyWriter
{
    void WriteProperties(IUploadCallbacks callbacks, PropertyTarget target, List<PropertyEntry> entries);
}
