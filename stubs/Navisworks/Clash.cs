// Stand-in for the host's clash detective data (Autodesk.Navisworks.Api.Clash), written for this
// project: tests, results, groups and statuses as plain in-memory objects filled from the model file.
using System;
using System.Collections.Generic;

namespace Autodesk.Navisworks.Api
{
    public class SavedItem
    {
        public Guid Guid { get; set; } = Guid.NewGuid();
        public string DisplayName { get; set; }
        public bool IsDisposed { get; set; }
        public SavedItem CreateCopy() => (SavedItem)MemberwiseClone();
    }

    public class GroupItem : SavedItem
    {
        public List<SavedItem> Children { get; } = new List<SavedItem>();
    }

    public partial class Document
    {
        /// <summary>The document's clash part (a DocumentClash).</summary>
        public object Clash { get; } = new Clash.DocumentClash();
    }
}

namespace Autodesk.Navisworks.Api.Clash
{
    public enum ClashResultStatus { New, Active, Reviewed, Approved, Resolved }
    public enum ClashTestStatus { New, Old, Partial, Ok }
    public enum ClashTestType { Hard, HardConservative, Clearance, Duplicate, Custom }

    public class ClashUser { public string DisplayName { get; set; } }

    public interface IClashResult
    {
        Guid Guid { get; }
        string DisplayName { get; }
        bool IsDisposed { get; }
        ModelItemCollection Selection1 { get; }
        ModelItemCollection Selection2 { get; }
        ModelItemCollection CompositeItemSelection1 { get; }
        ModelItemCollection CompositeItemSelection2 { get; }
        string SimulationName { get; }
        DateTime? CreatedTime { get; }
        ClashResultStatus Status { get; }
        ClashUser AssignedTo { get; }
        ClashUser ApprovedBy { get; }
        string Description { get; }
        double Distance { get; }
        Point3D Center { get; }
        SavedItem CreateCopy();
    }

    public class ClashResult : SavedItem, IClashResult
    {
        public ModelItemCollection Selection1 { get; } = new ModelItemCollection();
        public ModelItemCollection Selection2 { get; } = new ModelItemCollection();
        public ModelItemCollection CompositeItemSelection1 => Selection1;
        public ModelItemCollection CompositeItemSelection2 => Selection2;
        public string SimulationName { get; set; }
        public DateTime? CreatedTime { get; set; }
        public ClashResultStatus Status { get; set; }
        public ClashUser AssignedTo { get; set; } = new ClashUser();
        public ClashUser ApprovedBy { get; set; } = new ClashUser();
        public string Description { get; set; }
        public double Distance { get; set; }
        public Point3D Center { get; set; } = new Point3D(0, 0, 0);
    }

    /// <summary>A group answers for its first result, as the host's group does.</summary>
    public class ClashResultGroup : GroupItem, IClashResult
    {
        public ClashResult RepresentativeResult => Children.Count > 0 ? (ClashResult)Children[0] : new ClashResult();
        public ModelItemCollection Selection1 => RepresentativeResult.Selection1;
        public ModelItemCollection Selection2 => RepresentativeResult.Selection2;
        public ModelItemCollection CompositeItemSelection1 => Selection1;
        public ModelItemCollection CompositeItemSelection2 => Selection2;
        public string SimulationName => RepresentativeResult.SimulationName;
        public DateTime? CreatedTime => RepresentativeResult.CreatedTime;
        public ClashResultStatus Status { get; set; }
        public ClashUser AssignedTo { get; set; } = new ClashUser();
        public ClashUser ApprovedBy { get; set; } = new ClashUser();
        public string Description { get; set; }
        public double Distance => RepresentativeResult.Distance;
        public Point3D Center => RepresentativeResult.Center;
    }

    public class ClashTest : GroupItem
    {
        public double Tolerance { get; set; }
        public ClashTestType TestType { get; set; }
        public ClashTestStatus Status { get; set; }
        public DateTime? LastRun { get; set; }
        public string CustomTestName { get; set; }
        public bool MergeComposites { get; set; }
    }

    public class FolderItem : GroupItem { }

    public class ClashTestsData { public FolderItem TestsRoot { get; } = new FolderItem(); }

    public class DocumentClashTests
    {
        /// <summary>Tests and folders of tests under TestsRoot.</summary>
        public ClashTestsData Value { get; } = new ClashTestsData();
    }

    public class DocumentClash
    {
        public DocumentClashTests TestsData { get; } = new DocumentClashTests();
    }
}
