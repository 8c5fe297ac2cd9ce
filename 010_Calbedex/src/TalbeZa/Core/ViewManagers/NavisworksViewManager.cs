using System.Linq;
using Autodesk.Navisworks.Api;
using PluginCore.RPC.Models;

namespace TalbeZa.Core.ViewManagers
{
    /// <summary>
    /// The host view of one document, where a comment's view is applied (camera, hidden and
    /// selected items, section planes).
    /// </summary>
    internal sealed class NavisworksViewManager
    {
        public NavisworksViewManager(Document document)
        {
            CurrentDocument = document;
        }

        public Document CurrentDocument { get; }

        public View GetViewPoint()
        {
            return CurrentDocument.ActiveView;
        }

        public void SwitchToPerspective()
        {
            Viewpoint viewpoint = CurrentDocument.CurrentViewpoint.CreateCopy();
            viewpoint.Projection = ViewpointProjection.Perspective;
            CurrentDocument.CurrentViewpoint.CopyFrom(viewpoint);
        }

        /// <summary>
        /// The caller has turned the up vector back to the host frame and scaled the position to host
        /// units; position and direction are still in the page's frame and are turned here.
        /// Removed holds the comment's selected items, Added its peeling items; IsEnabled (the
        /// comment's ElementsDefaultHidden) false means the peeling items are the visible ones.
        /// </summary>
        public void ApplyCalbedexViewAsync(View view, ItemsChangedArgs<ModelItem> data)
        {
            BaseProjection camera = data.Source;
            Viewpoint viewpoint = CurrentDocument.CurrentViewpoint.CreateCopy();
            Vector33 position = CollectionHelper.ConvertToRHCoordinate(CollectionHelper.ToVector(camera.CameraViewPoint));
            Vector33 direction = CollectionHelper.ConvertToRHCoordinate(CollectionHelper.ToVector(camera.CameraDirection));
            viewpoint.Position = CollectionHelper.ToPoint3D(position);
            viewpoint.AlignDirection(CollectionHelper.ToPoint3D(direction).ToVector3D());
            viewpoint.AlignUp(camera.CameraUpVector);
            viewpoint.AspectRatio = camera.AspectRatio ?? 1;
            if (camera is OrthogonalProjection orthogonal)
            {
                viewpoint.Projection = ViewpointProjection.Orthographic;
                viewpoint.VerticalExtentAtFocalDistance = orthogonal.ViewToWorldScale;
            }
            else if (camera is PerspectiveProjection perspective)
            {
                viewpoint.Projection = ViewpointProjection.Perspective;
                viewpoint.FocalDistance = perspective.FieldOfView;
            }
            view.CopyViewpointFrom(viewpoint, ViewChange.JumpCut);

            DocumentModels models = CurrentDocument.Models;
            models.ResetAllHidden();
            if (data.IsEnabled)
            {
                models.SetHidden(data.Added, true);
            }
            else if (data.Added.Count > 0)
            {
                ModelItemCollection visible = new ModelItemCollection(data.Added.SelectMany(i => i.DescendantsAndSelf));
                foreach (ModelItem item in data.Added)
                {
                    for (ModelItem parent = item.Parent; parent != null; parent = parent.Parent)
                    {
                        visible.Add(parent);
                    }
                }
                models.SetHidden(models.RootItems.SelectMany(r => r.DescendantsAndSelf).Where(i => !visible.Contains(i)), true);
            }
            CurrentDocument.CurrentSelection.CopyFrom(data.Removed);

            BoxCommentLocator.WriteClippingPlanes(view, data.ClippingPlanes);
        }
    }
}
