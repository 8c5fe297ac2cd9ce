/*
 * Contract for reading clash tests: list them, select one, read one test's metadata by its ID, and
 * fetch that test's results in batches bounded by a start and an end index.
 */
using PluginCore.RPC.Models;
using PluginCore.RPC.Models.ClashModels;
using System.Collections.Generic;

namespace PluginCore.Interfaces
{
    public interface IClashCommand
    {
        List<ClashTests> GetClashTests();

        void SelectClashTest();

        ClashTestModel GetClashTestMetaData(string clashID);

        List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex);
    }
}
