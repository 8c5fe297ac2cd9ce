/*
 * Clash test access: list the tests, select one, read a test's metadata, fetch its results in
 * batches by start and count, and open an import window for a test.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models.Clash;

internal interface IClashTestView
{
    List<ClashTestReferenceModel> GetClashTests();
    void SelectClashTest();
    ClashTestModel GetClashTestMetaData(string testId);
    List<ClashResultModel> GetBatchClashResult(string testId, int start, int count);
    void OpenImportClashWindow(string testId, string testName);
}
