/*
 * Request for a project's listed building model ids, typed to a ModelResponse result.
 */
using System.Collections.Generic;

internal sealed class ProjectBuildingModels : RequestBase<ModelResponse>
{
    public long ProjectID;
    public List<long> BuildingModelIds;
}
