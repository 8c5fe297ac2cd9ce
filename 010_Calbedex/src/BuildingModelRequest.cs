/*
 * Request typed to an EnumResponse result, sending one project id and many building model ids.
 */
using System.Collections.Generic;

internal sealed class BuildingModelRequest : RequestBase<EnumResponse> {
    public long ProjectID;
    public List<long> BuildingModelIds;
}
