/*
 * Describes a comment's saved view location: camera points and projection, clipping planes, lists
 * of selected, colored and peeled elements, and the building and branch it refers to. The class
 * and its three helper classes are plain data holders whose properties read and write fields
 * directly. They add no validation and no defaults beyond the language's, so nullable members and
 * lists are null until set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC {
    public class BoxCommentLocationModel {
        /// <summary>
        /// Kept as a string; nothing here checks its format or uniqueness.
        /// </summary>
        private string guid;
        private PostLocationImage snapshot;
        private string snapshotCachePath;
        /// <summary>
        /// Index, AspectRatio, ViewToWorldScale, BuildingID and BuildingBaseID use null to mean no
        /// value. FieldOfView, ElementsDefaultHidden and CameraProjectionType are plain value
        /// types, so when never set they read as 0, false or the enum's zero value.
        /// </summary>
        private int? index;
        /// <summary>
        /// The three points are stored independently; nothing here relates them to each other or
        /// normalizes them.
        /// </summary>
        private CalbedexPoint3d viewPoint;
        private CalbedexPoint3d direction;
        private CalbedexPoint3d upVector;
        private double? aspectRatio;
        private double fieldOfView;
        private double? viewToWorldScale;
        private CameraProjectionTypeEnum cameraProjectionType;
        /// <summary>
        /// SelectedElements and PeelingElements share the component type, so an element is
        /// identified the same way in both lists; nothing filters duplicates.
        /// </summary>
        private List<BoxCommentLocationModelClippingPlane> clippingPlanes;
        private List<BoxCommentLocationModelComponent> selectedElements;
        private List<BoxCommentLocationModelColoring> colorMappings;
        private List<BoxCommentLocationModelComponent> peelingElements;
        private Boolean elementsDefaultHidden;
        /// <summary>
        /// Only a stored string; nothing here sets it or decides when components count as
        /// excessive.
        /// </summary>
        private string excessiveBCFComponentsMessage;
        private int? buildingID;
        private int? buildingBaseID;
        private String branchName;
        private ViewLocationState locationState;

        public string Guid {
            get { return this.guid; }
            set { this.guid = value; }
        }
        public PostLocationImage Snapshot {
            get { return this.snapshot; }
            set { this.snapshot = value; }
        }
        public string SnapshotCachePath {
            get { return this.snapshotCachePath; }
            set { this.snapshotCachePath = value; }
        }
        public int? Index {
            get { return this.index; }
            set { this.index = value; }
        }
        public CalbedexPoint3d ViewPoint {
            get { return this.viewPoint; }
            set { this.viewPoint = value; }
        }
        public CalbedexPoint3d Direction {
            get { return this.direction; }
            set { this.direction = value; }
        }
        public CalbedexPoint3d UpVector {
            get { return this.upVector; }
            set { this.upVector = value; }
        }
        /// <summary>
        /// Marked not required, so a payload without it leaves the value null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? AspectRatio {
            get { return this.aspectRatio; }
            set { this.aspectRatio = value; }
        }
        public double FieldOfView {
            get { return this.fieldOfView; }
            set { this.fieldOfView = value; }
        }
        public double? ViewToWorldScale {
            get { return this.viewToWorldScale; }
            set { this.viewToWorldScale = value; }
        }
        public CameraProjectionTypeEnum CameraProjectionType {
            get { return this.cameraProjectionType; }
            set { this.cameraProjectionType = value; }
        }
        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes {
            get { return this.clippingPlanes; }
            set { this.clippingPlanes = value; }
        }
        public List<BoxCommentLocationModelComponent> SelectedElements {
            get { return this.selectedElements; }
            set { this.selectedElements = value; }
        }
        public List<BoxCommentLocationModelColoring> ColorMappings {
            get { return this.colorMappings; }
            set { this.colorMappings = value; }
        }
        public List<BoxCommentLocationModelComponent> PeelingElements {
            get { return this.peelingElements; }
            set { this.peelingElements = value; }
        }
        public Boolean ElementsDefaultHidden {
            get { return this.elementsDefaultHidden; }
            set { this.elementsDefaultHidden = value; }
        }
        public String ExcessiveBCFComponentsMessage {
            get { return this.excessiveBCFComponentsMessage; }
            set { this.excessiveBCFComponentsMessage = value; }
        }
        public int? BuildingID {
            get { return this.buildingID; }
            set { this.buildingID = value; }
        }
        public int? BuildingBaseID {
            get { return this.buildingBaseID; }
            set { this.buildingBaseID = value; }
        }
        /// <summary>
        /// Marked not required, so a payload without it leaves the branch name null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public String BranchName {
            get { return this.branchName; }
            set { this.branchName = value; }
        }
        public ViewLocationState LocationState {
            get { return this.locationState; }
            set { this.locationState = value; }
        }
    }
    /// <summary>
    /// One plane is a location point plus a direction; both are held as assigned and may be null.
    /// </summary>
    public class BoxCommentLocationModelClippingPlane {
        private CalbedexPoint3d location;
        private CalbedexPoint3d direction;

        public CalbedexPoint3d Location {
            get { return this.location; }
            set { this.location = value; }
        }
        public CalbedexPoint3d Direction {
            get { return this.direction; }
            set { this.direction = value; }
        }
    }
    /// <summary>
    /// Pairs an element, named by its AuthoringToolID and IfcGuid, with a color kept as a raw
    /// string whose format is not checked here.
    /// </summary>
    public class BoxCommentLocationModelColoring {
        private String authoringToolID;
        private String ifcGuid;
        private String color;

        /// <summary>
        /// Marked not required, so a payload may omit it and leave it null while IfcGuid is still
        /// expected.
        /// </summary>
        [DataMember(IsRequired = false)]
        public String AuthoringToolID {
            get { return this.authoringToolID; }
            set { this.authoringToolID = value; }
        }
        public String IfcGuid {
            get { return this.ifcGuid; }
            set { this.ifcGuid = value; }
        }
        public String Color {
            get { return this.color; }
            set { this.color = value; }
        }
    }
    /// <summary>
    /// Names one element by up to three string keys; no key is enforced, and only AuthoringToolID
    /// is marked not required.
    /// </summary>
    public class BoxCommentLocationModelComponent {
        private String authoringToolID;
        private String ifcGuid;
        private String uniqueID;
        [DataMember(IsRequired = false)]
        public String AuthoringToolID {
            get { return this.authoringToolID; }
            set { this.authoringToolID = value; }
        }
        public String IfcGuid {
            get { return this.ifcGuid; }
            set { this.ifcGuid = value; }
        }
        public String UniqueID {
            get { return this.uniqueID; }
            set { this.uniqueID = value; }
        }
    }
}
