using System;
using System.Collections.Generic;
using System.IO;

public interface IDescriptorCatalog
{
    List<IModelDescriptor> GetDescriptors();
    int GetCountFor(EntityId id);
    bool HasDescriptors();
    List<IFilterSource> GetFilterSources();
}
