using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models.Clash;

internal interface IClashTestService
{
    List<ClashTestReferenceModel> GetClashTests();
    void SelectClashTest();
    ClashTestModel GetClashTestMetaData(string testRefId);
    /// <summary>
    /// Paging is offset-based: limit 100 with offset 200 asks for results 201 to 300.
    /// </summary>
    List<ClashResultModel> GetBatchClashResult(string testRefId, int limit, int offset);
    void OpenImportClashWindow(string clashName, string modelId);
}
