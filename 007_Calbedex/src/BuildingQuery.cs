using System;
using System.Collections.Generic;

internal sealed class BuildingQuery : RequestBase<EnumResponse>
{
    public long ProjectID;
    public List<long> BuildingModelIds;
}
