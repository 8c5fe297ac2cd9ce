/*
 * Holds a point and a direction vector for one plane; both start as null.
 */
namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class BoxCommentLocationModelClippingPlane
    {
        public BoxCommentLocationModel_Vector3d Location { get; set; }

        public BoxCommentLocationModel_Vector3d Direction { get; set; }
    }
}
