using System;

namespace Calbedex.Plugins.Core.Comments.Models.Clash
{
    /// <summary>
    /// Values are explicit, so stored or sent numbers keep their meaning if names are reordered.
    /// </summary>
    public enum ClashResultStatus
    {
        New = 0,
        Active = 1,
        Reviewed = 2,
        Approved = 3,
        Resolved = 4
    }

    public class ClashTestModel
    {
        public string TestName;

        public double Tolerance;

        public int TotalClashes;

        public ClashTestType TestType;

        public ClashTestStatus TestStatus;

        /// <summary>
        /// A non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime LastTimeTestRan;
    }

    internal class ClashTestReferenceModel
    {
        public string Name;

        public Guid Guid;
    }

    public enum ClashTestStatus
    {
        New = 0,
        Old = 1,
        Partial = 2,
        Complete = 3
    }

    public enum ClashTestType
    {
        Hard = 0,
        HardConservative = 1,
        Clearance = 2,
        Duplicate = 3,
        Custom = 4
    }
}
