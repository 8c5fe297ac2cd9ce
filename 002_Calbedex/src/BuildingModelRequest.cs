/*
 * Request carrying a project ID and building model IDs, typed to yield a ResponseWrapper.
 */
using System.Collections.Generic;

internal sealed class BuildingModelRequest : atp<ResponseWrapper>
{
    public long ProjectID;
    public List<long> BuildingModelIds;
}
