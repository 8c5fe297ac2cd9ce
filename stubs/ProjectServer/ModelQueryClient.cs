// Stand-in for the cloud service's model query client (an IModelQueryService), whose server
// address is a hidden string: no server is reached. No built code calls any of its members, so each
// says that it is not served.
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class ModelQueryClient : IModelQueryService
{
    public ModelQueryClient(string hostName, string targetName, string iconUrl, TimeSpan? timeout)
    {
    }

    public List<ProjectInfo2> GetModelEntries() => throw SessionClient.NotServed();
    public void SetPageIndex(int pageIndex) => throw SessionClient.NotServed();
    public bool MatchesFilter(FileLayout layout) => throw SessionClient.NotServed();
    public ModelGroup3 GetModelGroups(List<long> ids) => throw SessionClient.NotServed();
    public List<CloudInfo> FindModels(string query) => throw SessionClient.NotServed();
    public CloudInfo FindModel(string query) => throw SessionClient.NotServed();
}
