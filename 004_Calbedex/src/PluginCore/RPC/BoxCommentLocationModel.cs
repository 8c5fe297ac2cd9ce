/*
 * Stores a topic's view location in one mutable object: camera, clipping, selection, coloring and
 * visibility state, which a JSON serializer can read and fill through the public properties. Every
 * property passes straight through to a private field with no validation. Invariants such as
 * non-null lists or consistent vectors are therefore left to callers. Nullable numbers let an
 * absent value be told apart from zero.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC {
    /// <summary>
    /// This class keeps track of the location data for a topic. Must be accessible by the Json Serializer
    /// </summary>
    public class BoxCommentLocationModel {
        private ViewLocationState _LocationState;
        private string _ID;
        private PostLocationImage _Snapshot;
        private string _SnapshotCachePath;
        /// <summary>
        /// Index and the two building IDs are nullable, so null stands for no value rather than 0.
        /// </summary>
        private int? _Index;
        /// <summary>
        /// ViewPoint, Direction and UpVector share the type tg, as do the two fields in
        /// BoxCommentLocationModelClippingPlane.
        /// </summary>
        private tg _ViewPoint;
        private tg _Direction;
        private tg _UpVector;
        private double? _AspectRatio;
        private double _FieldOfView;
        private double? _ViewToWorldScale;
        private CameraProjectionTypeEnum _CameraProjectionType;
        /// <summary>
        /// The four list fields are not initialized, so each is null until assigned.
        /// SelectedElements and PeelingElements both hold BoxCommentLocationModelComponent entries.
        /// </summary>
        private List<BoxCommentLocationModelClippingPlane> _ClippingPlanes;
        private List<BoxCommentLocationModelComponent> _SelectedElements;
        private List<BoxCommentLocationModelColoring> _ColorMappings;
        private List<BoxCommentLocationModelComponent> _PeelingElements;
        private bool _ElementsDefaultHidden;
        private string _ExcessiveBCFComponentsMessage;

        private int? _BuildingID;
        private int? _BuildingBaseID;

        /// <summary>
        /// ViewpointState
        /// </summary>
        public ViewLocationState LocationState {
            get { return _LocationState; }
            set { _LocationState = value; }
        }

        /// <summary>
        /// Exposed as Guid while backed by _ID, so a serializer that uses property names writes and
        /// reads this value under the name Guid rather than ID.
        /// </summary>
        public string Guid {
            get { return _ID; }
            set { _ID = value; }
        }

        public PostLocationImage Snapshot {
            get { return _Snapshot; }
            set { _Snapshot = value; }
        }

        public string SnapshotCachePath {
            get { return _SnapshotCachePath; }
            set { _SnapshotCachePath = value; }
        }

        public int? Index {
            get { return _Index; }
            set { _Index = value; }
        }

        public tg ViewPoint {
            get { return _ViewPoint; }
            set { _ViewPoint = value; }
        }

        public tg Direction {
            get { return _Direction; }
            set { _Direction = value; }
        }

        public tg UpVector {
            get { return _UpVector; }
            set { _UpVector = value; }
        }

        /// <summary>
        /// IsRequired = false marks this member as optional for a serializer that honors DataMember
        /// attributes. It is the only member of this class that carries the attribute.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? AspectRatio {
            get { return _AspectRatio; }
            set { _AspectRatio = value; }
        }

        /// <summary>
        /// Unlike AspectRatio and ViewToWorldScale, FieldOfView is not nullable, so a missing value
        /// cannot be told apart from 0.
        /// </summary>
        public double FieldOfView {
            get { return _FieldOfView; }
            set { _FieldOfView = value; }
        }

        public double? ViewToWorldScale {
            get { return _ViewToWorldScale; }
            set { _ViewToWorldScale = value; }
        }

        public CameraProjectionTypeEnum CameraProjectionType {
            get { return _CameraProjectionType; }
            set { _CameraProjectionType = value; }
        }

        /// <summary>
        /// BCF v2.1  introduced: [Optional] supports multiple ClippingPlane elements.
        /// </summary>
        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes {
            get { return _ClippingPlanes; }
            set { _ClippingPlanes = value; }
        }

        public List<BoxCommentLocationModelComponent> SelectedElements {
            get { return _SelectedElements; }
            set { _SelectedElements = value; }
        }

        public List<BoxCommentLocationModelColoring> ColorMappings {
            get { return _ColorMappings; }
            set { _ColorMappings = value; }
        }

        public List<BoxCommentLocationModelComponent> PeelingElements {
            get { return _PeelingElements; }
            set { _PeelingElements = value; }
        }

        public bool ElementsDefaultHidden {
            get { return _ElementsDefaultHidden; }
            set { _ElementsDefaultHidden = value; }
        }

        public string ExcessiveBCFComponentsMessage {
            get { return _ExcessiveBCFComponentsMessage; }
            set { _ExcessiveBCFComponentsMessage = value; }
        }

        public int? BuildingID {
            get { return _BuildingID; }
            set { _BuildingID = value; }
        }

        public int? BuildingBaseID {
            get { return _BuildingBaseID; }
            set { _BuildingBaseID = value; }
        }
    }

}
