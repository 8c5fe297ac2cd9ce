/*
 * Contract for clash-test commands: list tests, fetch one test's metadata by id, then page through
 * its results with a start offset and count.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models.Clash;

internal interface ClashCommandSet
{
    List<ClashTestReferenceModel> GetClashTests();

    void SelectClashTest();

    ClashTestModel GetClashTestMetaData(string testId);

    List<ClashResultModel> GetBatchClashResult(string testId, int start, int count);

    void OpenImportClashWindow(string testId, string testName);
}
