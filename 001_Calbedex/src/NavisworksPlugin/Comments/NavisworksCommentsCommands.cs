/*
 * Captures and restores comment locations in Navisworks. GetModel runs on the UI thread and checks
 * that a model is open and a suitable sheet is active. It then builds a BoxCommentLocationModel
 * from a snapshot image, the current viewpoint, the selection and the clipping planes, and returns
 * null on any cancel or failure. SelectModel goes the other way: CreateView, also on the UI
 * thread, turns a stored model back into a viewpoint, resolves its element lists under a progress
 * bar and applies it to the active view. View points pass through NormalizeViewPoint with
 * reciprocal unit factors in the two directions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Autodesk.Navisworks.Api;
using NavisworksPlugin.Components.Helpers;
using PluginCore;
using PluginCore.Interfaces;
using PluginCore.Localizer;
using PluginCore.Log;
using PluginCore.RPC;

namespace NavisworksPlugin.Comments
{
    public class NavisworksCommentsCommands : ICommentsCommand
    {
        private Viewpoint defaultViewPoint;
        private readonly ViewManager _viewManager;
        private readonly NavisworksHost _host;

        public NavisworksCommentsCommands(ViewManager viewManager, NavisworksHost host)
        {
            _viewManager = viewManager;
            _host = host;
        }

        public void SelectFile(string drawingExternalID)
        {
            _host.ShowSelectPdfFile(MessageType.Static);
        }

        /// <summary>
        /// Selects a model in the view. (Drawing or 3d View)
        /// </summary>
        /// <param name="model"></param>
        public void SelectModel(BoxCommentLocationModel model)
        {
            try
            {
                // CreateView throws when no viewpoint can be built from the model. Any exception
                // that escapes this call is logged and shown to the user.
                _host.GetHost().RunOnUIThread(() => { CreateView(model); });
            }
            catch (Exception ex)
            {
                Logger.GetInstance()
                    .InfoUI(Logger.GetInstance().Error(Strings.CantCreateView, ex));
            }
        }

        /// <summary>
        /// Get model if is 3D or if is DWF
        /// </summary>
        /// <returns>BoxCommentLocationModel</returns>
        public BoxCommentLocationModel GetModel()
        {
            BoxCommentLocationModel model = new BoxCommentLocationModel();
            // model and cancel are captured by the UI-thread closure and read after it returns,
            // and the caller gets null whenever cancel was set.
            bool cancel = false;
            _host.GetHost().RunOnUIThread(() =>
            {
                try
                {
                    var document = Autodesk.Navisworks.Api.Application.ActiveDocument;

                    if (!CanCreate())
                    {
                        cancel = true;
                        return;
                    }

                    // Only a sheet whose SheetType equals the enum's default value passes. With no
                    // active sheet, or a sheet of another type, the user is warned and nothing is
                    // returned.
                    if (document.ActiveSheet == null ||
                        document.ActiveSheet.SheetType != default(SheetType))
                    {
                        _host.ShowDialog(Strings.WarnOpenDWF, MessageType.Static);
                        cancel = true;
                        return;
                    }

                    var snapShot = _viewManager.TakeSnapshot(document);
                    model.Guid = Guid.NewGuid().ToString();
                    model.Snapshot = new PostLocationImage
                    {
                        Data = new ImageConverter().ConvertTo(snapShot, typeof(byte[])) as byte[],
                        FileName = document.FileName,
                        Type = LocationImageTypeEnum.Location3D,
                    };

                    var viewPoint = document.CurrentViewpoint.CreateCopy();
                    ViewHelper.LoadData(model, viewPoint);
                    model.UpVector = model.UpVector.Normalize().GetAsArray();
                    model.Direction = model.Direction.Normalize().GetAsArray();
                    model.ViewPoint = ViewHelper.NormalizeViewPoint(model.ViewPoint, 1 / document.Units.ToDouble());

                    // FillViewpointInfo fills the helper before GetSelectedElements reads it, and
                    // the helper is cleared once the model has its data.
                    var viewpoint = new ViewpointHelper();
                    _viewManager.FillViewpointInfo(document, ref model, viewpoint);
                    model.SelectedElements = _viewManager.GetSelectedElements(document, viewpoint);
                    model.ColorMappings = new List<BoxCommentLocationModelColoring>();
                    model.ClippingPlanes = _viewManager.GetClippingPlanes(document);
                    viewpoint.Clear();

                    // Required for being able to use keyboard after taking snapshot
                    _host.GetHost().GetHostedUI()?.Focus();
                }
                catch (WarningException e)
                {
                    Logger.GetInstance().Error(e.Message, e);
                    _host.GetHost().CancelLoading();
                    cancel = true;
                }
                catch (Exception e)
                {
                    Logger.GetInstance().InfoUI(Logger.GetInstance().Error(Strings.FailedGetModelOrDWF, e));
                    _host.GetHost().CancelLoading();
                    cancel = true;
                }
            });

            if (!cancel)
            {
                return model;
            }

            return null;
        }

        public bool CanCreate()
        {
            var document = Autodesk.Navisworks.Api.Application.ActiveDocument;
            // Rejects both a missing document and one with zero models, and shows the open-model
            // warning.
            if (document is null or {Models: {Count: < 1}})
            {
                _host.ShowDialog(Strings.WarnOpenModel, MessageType.Static);
                return false;
            }

            return true;
        }

        private void CreateView(BoxCommentLocationModel model)
        {
            Progress progress = null;
            var view = this._viewManager.GetView().CreateViewpointCopy();
            // Switches an orthographic view to perspective when the stored camera is perspective.
            // No switch is made in the other direction.
            if (model.CameraProjectionType == CameraProjectionTypeEnum.Perspective)
            {
                if (view.Projection == ViewpointProjection.Orthographic)
                {
                    this._viewManager.SetPerspectiveView();
                }
            }

            model.UpVector = ViewHelper.NormalizeToArray(model.UpVector);
            model.ViewPoint = ViewHelper.NormalizeViewPoint(model.ViewPoint, _viewManager._document.Units.ToDouble());
            var viewpoint = ViewpointConverter.TransformIntoViewpoint(model);
            if (viewpoint == null)
            {
                // This exception is raised before the progress bar starts, so this path skips the
                // finally block and EndProgress.
                throw new Exception(Strings.ViewpointNotFound);
            }
            
            try
            {
                progress = Autodesk.Navisworks.Api.Application.BeginProgress(Strings.BackgroundProgressBarText);
                var (unselectedIgnoredItems, peelItems) = NavisworksViewAction.GetUnselectedItems(_viewManager._document, model.SelectedElements, model.PeelingElements, ref progress);
                // If the user cancels the progress bar, the view is left unchanged, and the
                // finally block still ends the progress.
                if (progress.IsCanceled)
                {
                    return;
                }
                
                // When peeling elements were requested but none were resolved, the user is told,
                // and the view is still updated with the rest of the data.
                if (model.PeelingElements.Count > 0 && !peelItems.Any())
                {
                    _host.ShowUnassignedElementsNotFound();
                }
                var modelOuter = new BoxCommentLocationModelOuter<ModelItem>
                {
                    Guid = model.Guid,
                    Viewpoint = viewpoint,
                    SelectedElements = unselectedIgnoredItems,
                    PeelingElements = peelItems,
                    ElementsDefaultHidden = model.ElementsDefaultHidden,
                    ClippingPlanes = model.ClippingPlanes
                };
                _viewManager.UpdateView(_viewManager._document.ActiveView, modelOuter);
            }
            catch (Exception e)
            {
                Logger.GetInstance().InfoUI(Logger.GetInstance().Error(Strings.FailedChangeView, e));
            }
            finally
            {
                // Any failure while ending the progress bar is swallowed, so it never escapes
                // CreateView.
                try
                {
                    Autodesk.Navisworks.Api.Application.EndProgress();
                }
                catch{ }
            }
        }
    }
}
