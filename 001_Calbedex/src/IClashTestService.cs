/*
 * Contract for listing clash tests, selecting one, reading a test's metadata, fetching its results
 * in batches and opening an import window.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models.Clash;

internal interface IClashTestService
{
    List<ClashTestReferenceModel> GetClashTests();
    void SelectClashTest();
    ClashTestModel GetClashTestMetaData(string clashTestId);
    /// <summary>
    /// skip and take choose the slice of results to return, so a caller can page through a large
    /// test one batch at a time.
    /// </summary>
    List<ClashResultModel> GetBatchClashResult(string clashTestId, int skip, int take);
    void OpenImportClashWindow(string clashTestId, string title);
}
