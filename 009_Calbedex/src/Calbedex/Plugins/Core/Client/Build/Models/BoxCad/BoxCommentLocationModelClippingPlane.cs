/*
 * A clipping plane given by a location vector and a direction vector.
 */
namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad {
    public class BoxCommentLocationModelClippingPlane {

        public BoxVector Location { get; set; }
        public BoxVector Direction { get; set; }
    }
}
