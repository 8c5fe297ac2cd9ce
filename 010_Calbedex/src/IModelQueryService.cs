/*
 * Model query contract: it lists model entries, pages them, filters layouts, groups ids into a
 * ModelGroup3, and finds one or many CloudInfo matches by query string.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;
using System.Windows;

public interface IModelQueryService {
    List<ProjectInfo2> GetModelEntries();
    void SetPageIndex(int pageIndex);
    bool MatchesFilter(FileLayout layout);
    ModelGroup3 GetModelGroups(List<long> ids);
    List<CloudInfo> FindModels(string query);
    CloudInfo FindModel(string query);
}
