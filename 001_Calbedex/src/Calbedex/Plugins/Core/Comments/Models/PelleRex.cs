/*
 * Plain data holders with no behavior: a saved view location for a comment (camera vectors and
 * projection, clipping planes, selected, colored and peeled components, snapshot image, building
 * and branch references), the small records it lists, and a clash result that carries several such
 * locations plus its own status and people fields. Nothing here checks or links values, so keeping
 * them consistent falls to the code that fills them.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Comments.Models
{
    public class BoxCommentLocationModel
    {
        public string Guid { get; set; }
        public PostLocationImage Snapshot { get; set; }
        public string SnapshotCachePath { get; set; }
        public int? Index { get; set; }
        public Vector3D ViewPoint { get; set; }
        public Vector3D Direction { get; set; }
        public Vector3D UpVector { get; set; }
        /// <summary>
        /// Nullable, unlike FieldOfView below, which reads 0 when it is never assigned.
        /// </summary>
        public double? AspectRatio { get; set; }
        public double FieldOfView { get; set; }
        public double? ViewToWorldScale { get; set; }
        public ProjectionType CameraProjectionType { get; set; }
        /// <summary>
        /// None of these lists is initialized, so each stays null until it is assigned, and readers
        /// should check before iterating.
        /// </summary>
        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }
        public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }
        public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }
        public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }
        public bool ElementsDefaultHidden { get; set; }
        public string ExcessiveBcfComponentsMessage { get; set; }
        /// <summary>
        /// Declared nullable, so EntityId is a value type. The clash result below holds the same
        /// kind of ids without the null option.
        /// </summary>
        public EntityId? BuildingID { get; set; }
        public EntityId? BuildingBaseID { get; set; }
        public string BranchName { get; set; }
        public ViewLocationState LocationState { get; set; }
    }
}
namespace Calbedex.Plugins.Core.Comments.Models
{
    public class BoxCommentLocationModelClippingPlane
    {
        public Vector3D Location { get; set; }
        public Vector3D Direction { get; set; }
    }
}
namespace Calbedex.Plugins.Core.Comments.Models
{
    public class BoxCommentLocationModelColoring
    {
        public string AuthoringToolID { get; set; }
        public string IfcGuid { get; set; }
        public string Color { get; set; }
    }
}
namespace Calbedex.Plugins.Core.Comments.Models
{
    public class BoxCommentLocationModelComponent
    {
        public string AuthoringToolID { get; set; }
        public string IfcGuid { get; set; }
        public string UniqueID { get; set; }
    }
}
namespace Calbedex.Plugins.Core.Comments.Models.Clash
{
    public class ClashResultModel
    {
        /// <summary>
        /// Starts as an empty list, so locations can be added at once, unlike the uninitialized
        /// lists on the location model.
        /// </summary>
        public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();
        public string Description;
        public string ClashGuid;
        public string ClashName;
        public DateTime CreationDate;
        public string CreationAuthor;
        public string LocationName;
        public EntityId BuildingBase;
        public EntityId BuildingID;
        public string ApprovedBy;
        public string AssingedTo;
        public ClashResultStatus ClashStatus;
    }
}
namespace Calbedex.Plugins.Core.Comments.Models
{
    public class PostLocationImage
    {
        public List<KeyValueStringString> Metadata { get; set; }
        /// <summary>
        /// Raw bytes with no length or format check.
        /// </summary>
        public byte[] Data { get; set; }
        public ImageType Type { get; set; }
        public string FileName { get; set; }
        public string BinaryStoreGuid { get; set; }
    }
}
