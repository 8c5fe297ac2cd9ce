using Calbedex.Plugins.Core.Client.Shared.Models;
using System;
using System.Collections.Generic;
namespace Calbedex.Plugins.Core.Comments.Models
{

    /// <summary>
    /// The post location image.
    /// </summary>
    public class PostLocationImage
    {

        /// <summary>
        /// Gets or sets the metadata.
        /// </summary>
        public List<KeyValueStringString> Metadata { get; set; }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public ImageType Type { get; set; }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the binary store GUID.
        /// </summary>
        public string BinaryStoreGuid { get; set; }
    }




    /// <summary>
    /// The box comment location model.
    /// </summary>
    public class BoxCommentLocationModel
    {
        /// <summary>
        /// Gets or sets the guid.
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Gets or sets the snapshot.
        /// </summary>
        public PostLocationImage Snapshot { get; set; }

        /// <summary>
        /// Gets or sets the snapshot cache path.
        /// </summary>
        public string SnapshotCachePath { get; set; }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        public int? Index { get; set; }

        /// <summary>
        /// Gets or sets the view point.
        /// </summary>
        public Vector3 ViewPoint { get; set; }

        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        public Vector3 Direction { get; set; }

        /// <summary>
        /// Gets or sets the up vector.
        /// </summary>
        public Vector3 UpVector { get; set; }


        /// <summary>
        /// Nullable, so a missing aspect ratio stays distinct from zero. An aspect ratio of 1.5
        /// means a view 1.5 times wider than it is tall, for example 1920 by 1280 pixels.
        /// </summary>
        public double? AspectRatio { get; set; }
        /// <summary>
        /// Not nullable, so a model built without a value carries a field of view of zero rather
        /// than an absent one. Readers that derive a camera from it should treat zero as unset.
        /// </summary>
        public double FieldOfView { get; set; }
        /// <summary>
        /// Nullable, so a camera with no view-to-world scale is told apart from one with a scale of
        /// zero. The scale is kept beside the field of view and the projection type rather than
        /// folded into them.
        /// </summary>
        public double? ViewToWorldScale { get; set; }
        /// <summary>
        /// The value types here are default-initialized when a model is built without them. This
        /// projection type then holds its enum default, and the selected, colored and peeled lists
        /// stay null, so readers must check them.
        /// </summary>
        public ProjectionType CameraProjectionType { get; set; }


        /// <summary>
        /// Clipping planes
        /// </summary>
        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }

        /// <summary>
        /// Selected elements
        /// </summary>
        public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }

        /// <summary>
        /// Color mappings
        /// </summary>
        public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }

        /// <summary>
        /// List of locations where the elements are peeled
        /// </summary>
        public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }

        /// <summary>
        /// Indicates if the elements are defaultly hidden
        /// </summary>
        public bool ElementsDefaultHidden { get; set; }

        /// <summary>
        /// Excessive bcf components message
        /// </summary>
        public string ExcessiveBcfComponentsMessage { get; set; }

        /// <summary>
        /// The BuildingID associated with this comment
        /// </summary>
        public BimBuildingId? BuildingID { get; set; }

        /// <summary>
        /// The BuildingBaseID associated with this comment
        /// </summary>
        public BimBuildingId? BuildingBaseID { get; set; }

        /// <summary>
        /// The branch name associated with this comment
        /// </summary>
        public string BranchName { get; set; }


        /// <summary>
        /// How the view was located previously
        /// </summary>
        public ViewLocationState LocationState { get; set; }

    }

    /// <summary>
    /// The box comment location model clipping plane.
    /// </summary>
    public class BoxCommentLocationModelClippingPlane
    {

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        public Vector3 Location { get; set; }

        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        public Vector3 Direction { get; set; }
    }

    /// <summary>
    /// The box comment location model coloring.
    /// </summary>
    public class BoxCommentLocationModelColoring
    {


        /// <summary>
        /// Gets or sets the authoring tool id
        /// </summary>
        public string AuthoringToolID { get; set; }

        /// <summary>
        /// Gets or sets the ifc guid
        /// </summary>
        public string IfcGuid { get; set; }

        /// <summary>
        /// Get or set color
        /// </summary>
        public string Color { get; set; }
    }



    /// <summary>
    /// Identifies an element by an authoring tool id, an IFC GUID and a unique id side by side. Any
    /// of the three may be null, so matching code should not assume all are set.
    /// </summary>
    public class BoxCommentLocationModelComponent
    {
        /// <summary>
        /// Gets or sets the authoring tool id
        /// </summary>
        public string AuthoringToolID { get; set; }

        /// <summary>
        /// Gets or sets the ifc guid
        /// </summary>
        public string IfcGuid { get; set; }

        /// <summary>
        /// Gets or sets the unique id
        /// </summary>
        public string UniqueID { get; set; }
    }


    
}
