/*
 * Clash test contract that lists tests, selects one, reads a test's metadata and opens an import
 * window for it.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models.Clash;

internal interface IClashTestService
{
    List<ClashTestReferenceModel> GetClashTests();
    void SelectClashTest();
    ClashTestModel GetClashTestMetaData(string testId);
    /// <summary>
    /// Results are fetched in batches addressed by a starting offset and a count.
    /// </summary>
    List<ClashResultModel> GetBatchClashResult(string testId, int offset, int count);
    void OpenImportClashWindow(string testId, string testName);
}
