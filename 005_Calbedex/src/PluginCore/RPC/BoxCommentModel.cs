/*
 * Describes where a comment is anchored in a 3D view: camera placement and projection, clipping
 * planes, selected, colored and peeled elements, visibility defaults, and references to a snapshot
 * and buildings. BoxCommentLocationModel is the root, and it holds lists of the three small
 * classes below, which describe a clipping plane, a color assignment and an element reference. All
 * four classes are plain property bags over private fields with no validation. Every list and
 * object reference is null until set, and every getter returns the stored instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace PluginCore.RPC
{
    /// <summary>
    /// The nullable members Index, AspectRatio, ViewToWorldScale, BuildingID and BuildingBaseID can
    /// tell "not supplied" apart from zero. FieldOfView is a plain double, so it simply reads 0
    /// when unset.
    /// </summary>
    public class BoxCommentLocationModel
    {
        private ViewLocationState locationState;
        private string guid;
        private PostLocationImage snapshot;
        private string snapshotCachePath;
        private int? index;
        private Point3D viewPoint;
        private Point3D direction;
        private Point3D upVector;
        private double? aspectRatio;
        private double fieldOfView;
        private double? viewToWorldScale;
        private CameraProjectionTypeEnum cameraProjectionType;
        /// <summary>
        /// SelectedElements and PeelingElements use the same component type, so one element can
        /// appear in both lists. Nothing here prevents duplicates within a list or across the two.
        /// </summary>
        private List<BoxCommentLocationModelClippingPlane> clippingPlanes;
        private List<BoxCommentLocationModelComponent> selectedElements;
        private List<BoxCommentLocationModelColoring> colorMappings;
        private List<BoxCommentLocationModelComponent> peelingElements;
        private bool elementsDefaultHidden;
        private string excessiveBCFvisiblityComponentsMessage;
        private int? buildingID;
        private int? buildingBaseID;

        public ViewLocationState LocationState
        {
            get
            {
                return locationState;
            }

            set
            {
                locationState = value;
            }
        }

        public string Guid
        {
            get
            {
                return guid;
            }

            set
            {
                guid = value;
            }
        }

        /// <summary>
        /// Snapshot and SnapshotCachePath are stored separately, and nothing here keeps them
        /// consistent, so either can be set without the other.
        /// </summary>
        public PostLocationImage Snapshot
        {
            get
            {
                return snapshot;
            }

            set
            {
                snapshot = value;
            }
        }

        public string SnapshotCachePath
        {
            get
            {
                return snapshotCachePath;
            }

            set
            {
                snapshotCachePath = value;
            }
        }

        public int? Index
        {
            get
            {
                return index;
            }

            set
            {
                index = value;
            }
        }

        public Point3D ViewPoint
        {
            get
            {
                return viewPoint;
            }

            set
            {
                viewPoint = value;
            }
        }

        public Point3D Direction
        {
            get
            {
                return direction;
            }

            set
            {
                direction = value;
            }
        }

        public Point3D UpVector
        {
            get
            {
                return upVector;
            }

            set
            {
                upVector = value;
            }
        }

        /// <summary>
        /// AspectRatio is the only member of this class with the optional DataMember marker. When
        /// it is absent from input, it stays null rather than becoming 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public double? AspectRatio
        {
            get
            {
                return aspectRatio;
            }

            set
            {
                aspectRatio = value;
            }
        }

        public double FieldOfView
        {
            get
            {
                return fieldOfView;
            }

            set
            {
                fieldOfView = value;
            }
        }

        public double? ViewToWorldScale
        {
            get
            {
                return viewToWorldScale;
            }

            set
            {
                viewToWorldScale = value;
            }
        }

        public CameraProjectionTypeEnum CameraProjectionType
        {
            get
            {
                return cameraProjectionType;
            }

            set
            {
                cameraProjectionType = value;
            }
        }

        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes
        {
            get
            {
                return clippingPlanes;
            }

            set
            {
                clippingPlanes = value;
            }
        }

        public List<BoxCommentLocationModelComponent> SelectedElements
        {
            get
            {
                return selectedElements;
            }

            set
            {
                selectedElements = value;
            }
        }

        public List<BoxCommentLocationModelColoring> ColorMappings
        {
            get
            {
                return colorMappings;
            }

            set
            {
                colorMappings = value;
            }
        }

        public List<BoxCommentLocationModelComponent> PeelingElements
        {
            get
            {
                return peelingElements;
            }

            set
            {
                peelingElements = value;
            }
        }

        public bool ElementsDefaultHidden
        {
            get
            {
                return elementsDefaultHidden;
            }

            set
            {
                elementsDefaultHidden = value;
            }
        }

        /// <summary>
        /// The public name differs from the backing field's name. External code and name-based
        /// serializers see only ExcessiveBCFComponentsMessage.
        /// </summary>
        public string ExcessiveBCFComponentsMessage
        {
            get
            {
                return excessiveBCFvisiblityComponentsMessage;
            }

            set
            {
                excessiveBCFvisiblityComponentsMessage = value;
            }
        }

        /// <summary>
        /// BuildingID and BuildingBaseID are independent nullable values. Nothing here ties one to
        /// the other or requires either one.
        /// </summary>
        public int? BuildingID
        {
            get
            {
                return buildingID;
            }

            set
            {
                buildingID = value;
            }
        }

        public int? BuildingBaseID
        {
            get
            {
                return buildingBaseID;
            }

            set
            {
                buildingBaseID = value;
            }
        }
    }

    /// <summary>
    /// A plane given by a point and a direction. No normalization happens, so Direction is stored
    /// exactly as assigned, zero vector included.
    /// </summary>
    public class BoxCommentLocationModelClippingPlane
    {
        private Point3D location;
        private Point3D direction;

        public Point3D Location
        {
            get
            {
                return location;
            }

            set
            {
                location = value;
            }
        }

        public Point3D Direction
        {
            get
            {
                return direction;
            }

            set
            {
                direction = value;
            }
        }
    }

    /// <summary>
    /// Pairs an element, identified by AuthoringToolID and/or IfcGuid, with a color string. The
    /// color's format is not checked here.
    /// </summary>
    public class BoxCommentLocationModelColoring
    {
        private string authoringToolID;
        private string ifcGuid;
        private string color;

        /// <summary>
        /// AuthoringToolID is optional on input, so an entry can carry only IfcGuid. When the ID is
        /// absent, it stays null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string AuthoringToolID
        {
            get
            {
                return authoringToolID;
            }

            set
            {
                authoringToolID = value;
            }
        }

        public string IfcGuid
        {
            get
            {
                return ifcGuid;
            }

            set
            {
                ifcGuid = value;
            }
        }

        public string Color
        {
            get
            {
                return color;
            }

            set
            {
                color = value;
            }
        }
    }

    /// <summary>
    /// References one element by up to three identifiers. The class does not require any of them
    /// and does not check that they agree.
    /// </summary>
    public class BoxCommentLocationModelComponent
    {
        private string authoringToolID;
        private string ifcGuid;
        private string uniqueID;

        /// <summary>
        /// This member is optional on input, as in the coloring class. IfcGuid and UniqueID carry
        /// no such marker.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string AuthoringToolID
        {
            get
            {
                return authoringToolID;
            }

            set
            {
                authoringToolID = value;
            }
        }

        public string IfcGuid
        {
            get
            {
                return ifcGuid;
            }

            set
            {
                ifcGuid = value;
            }
        }

        public string UniqueID
        {
            get
            {
                return uniqueID;
            }

            set
            {
                uniqueID = value;
            }
        }
    }


}
