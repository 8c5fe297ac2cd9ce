/*
 * Request carrying a ProjectID and a list of BuildingModelIds, typed by RequestBase to an
 * ApiResponse result.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

internal sealed class BuildingModelsRequest : RequestBase<ApiResponse>
{
    public long ProjectID;
    public System.Collections.Generic.List<long> BuildingModelIds;
}
