/*
 * Holds one clash test's metadata: its name, tolerance, total clash count, type, status and last
 * run time. IClashCommand.GetClashTestMetaData returns this type.
 */
using System;

namespace PluginCore.RPC.Models.ClashModels
{
    public class ClashTestModel
    {
        public string TestName;
        public double Tolerance;
        public int TotalClashes;
        public ClashTestType TestType;
        public ClashTestStatus TestStatus;
        public DateTime LastTimeTestRan;
    }
}
