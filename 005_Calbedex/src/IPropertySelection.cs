using System;
using System.Collections.Generic;
using System.ComponentModel;

public interface IPropertySelection
{
    /// <summary>
    /// A null id means no property is selected.
    /// </summary>
    EntityId? GetPropertyId();

    void SetPropertyId(EntityId? id);

    List<IDisplayItem> GetItems();

    string GetDisplayName();
}
