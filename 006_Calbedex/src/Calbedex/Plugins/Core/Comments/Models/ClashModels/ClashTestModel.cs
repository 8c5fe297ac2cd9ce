/*
 * Plain record of one clash test's name, tolerance, clash count, type, status and last run time.
 */
using System;

namespace Calbedex.Plugins.Core.Comments.Models.ClashModels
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
