/*
 * Request for some of a project's building models, selected by id; RequestBase types the expected
 * reply as QueryResponse.
 */
using System.Collections.Generic;

internal sealed class BuildingModelRequest : RequestBase<QueryResponse>
{
    public long ProjectID;
    public List<long> BuildingModelIds;
}
