/*
 * Summary of one clash test: its settings, status and last run time, a count of clashes for each
 * result state (new, active, reviewed, approved and resolved), and the list of individual results.
 */
using System;
using System.Collections.Generic;
using ClashTestStatus = Calbedex.Plugins.Core.Comments.Models.Clash.ClashTestStatus;
using ClashTestType = Calbedex.Plugins.Core.Comments.Models.Clash.ClashTestType;
using ClashResult = Calbedex.Plugins.Core.Comments.Models.Clash.ClashResultModel;

namespace PluginCore.RPC.Models.ClashModels
{
    public class ClashTestResults
    {
        public string TestName;
        public double Tolerance;
        public int TotalClashes;
        public int NewClashes;
        public int ActiveClashes;
        public int ReviewedClashes;
        public int ApprovedClashes;
        public int ResolvedClashes;
        public ClashTestType TestType;
        public ClashTestStatus TestStatus;
        public DateTime LastTimeTestRan;
        /// <summary>
        /// A plain list; nothing here keeps its length in line with TotalClashes or with the
        /// per-state counts, so whatever code fills the object must keep them consistent.
        /// </summary>
        public List<ClashResult> ClashResult;
    }
}
