using System.Linq;
using Autodesk.Navisworks.Api;

namespace TalbeZa.Core.ViewManagers
{
    /// <summary>
    /// Written for this project from its callers: the host view of one document, where a comment's
    /// view is applied (camera, section planes, selected and hidden items).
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
        /// Removed are the comment's selected items, Added its peeling items; IsEnabled (the comment's
        /// ElementsDefaultHidden) false means the peeling items are the visible ones, true the hidden ones.
        /// </summary>
        public void ApplyCalbedexViewAsync(View view, ItemsChangedArgs<ModelItem> data)
        {
            Viewpoint viewpoint = CurrentDocument.CurrentViewpoint.CreateCopy();
            data.Source.ApplyTo(viewpoint);
            view.CopyViewpointFrom(viewpoint, ViewChange.JumpCut);
            BoxCommentLocator.WriteClippingPlanes(view, data.ClippingPlanes);

            DocumentModels models = CurrentDocument.Models;
            models.ResetAllHidden();
            if (data.Added.Count > 0)
            {
                if (data.IsEnabled)
                {
                    models.SetHidden(data.Added, true);
                }
                else
                {
                    ModelItemCollection others = new ModelItemCollection(data.Added);
                    others.Invert(CurrentDocument);
                    models.SetHidden(others.Where(i => !data.Added.Any(a => a.DescendantsAndSelf.Contains(i) || i.DescendantsAndSelf.Contains(a))), true);
                }
            }
            CurrentDocument.CurrentSelection.CopyFrom(data.Removed);
        }
    }
}
