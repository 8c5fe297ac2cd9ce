/*
 * Captures and replays comment locations, meaning a camera view plus element selections, for the
 * Navisworks document. GetModel runs inside ThreadingHelper.Send and records a thumbnail, camera
 * data converted to left-handed form and scaled by the document's unit factor, peeling and
 * selected elements through a shared limit tracker, and clipping planes. SelectModel reverses the
 * up-vector and scale conversions, rebuilds a viewpoint, matches element GUIDs in the current
 * document and passes everything to the view manager. Failures are logged and shown; GetModel also
 * returns null for them.
 */
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Comments.Models;
using TalbeZa.Core.Commands;
using TalbeZa.Core.ViewManagers;
using System;
using System.Drawing;
using System.Linq;

namespace Calbedex.Plugins.Navisworks.Comments
{
    internal class NavisworksCommentsCommands : CommentsCommandsBase, ICommentCreator
    {
        private Viewpoint defaultViewPoint;
        readonly NavisworksViewManager _viewManager;
        readonly CommentsPluginBase _host;

        internal NavisworksCommentsCommands(NavisworksViewManager viewManager, ClashDetectionPlugin host)
        {
            _viewManager = viewManager;
            _host = host;
        }

        /// <summary>
        /// Ignores the drawing id and only shows the select-file warning.
        /// </summary>
        public void SelectFile(string drawingExternalID)
        {
            _host.CommandHost.ShowSelectFileWarning();
        }

        /// <summary>
        /// Applies a stored location to the current view; every failure is logged and shown rather
        /// than returned.
        /// </summary>
        public void SelectModel(BoxCommentLocationModel model)
        {
            try
            {
                ThreadingHelper.Send(() =>
                {
                    // The current viewpoint is copied only so its projection can be read.
                    Viewpoint requiredViewPoint = _viewManager.GetViewPoint().CreateViewpointCopy();
                    // Only a perspective model shown on an orthographic view causes a switch; no
                    // other combination changes the projection.
                    if (model.CameraProjectionType == ProjectionType.Perspective && requiredViewPoint.Projection == ViewpointProjection.Orthographic)
                    {
                        _viewManager.SwitchToPerspective();
                    }

                    // Switch to RH coordinate system for the Z Vector (U axis)
                    model.UpVector = CollectionHelper.ConvertToRHCoordinate(model.UpVector);

                    // Convert from project units to Navisworks units.
                    model.ViewPoint = CollectionHelper.Scale(model.ViewPoint, 1 / UnitConversion2.ToMetres(_viewManager.CurrentDocument.Units));

                    // The position was just multiplied by the reciprocal of the factor GetModel
                    // uses, so the two steps cancel: a factor of 0.001 turns 2500 into 2.5 on
                    // capture and 2.5 back into 2500 here.
                    var view = NavisworksUtils.ToViewpoint(model);

                    // A viewpoint that cannot be built is raised as an exception with the
                    // cannot-create message.
                    if (view == null)
                    {
                        throw new Exception(StaticStrings.ErrorCannotCreateViewPoint);
                    }

                    try
                    {
                        // Progress begins inside the try, so the finally block ends it on every
                        // path, including the early return on cancel.
                        Progress visualProgress = Autodesk.Navisworks.Api.Application.BeginProgress(StaticStrings.LoadingNavigationProgress);

                        //get element models
                        (var selectedModels, var peelingModels) = BoxCommentLocator.SplitItemsByGuidMatch(_viewManager.CurrentDocument, model.SelectedElements, model.PeelingElements, ref visualProgress);
                        if (visualProgress.IsCanceled) { return; }

                        // Peeling elements were requested but none matched by GUID in this
                        // document; the view is still applied with whatever selected elements
                        // matched.
                        if (model.PeelingElements.Count > 0 && !peelingModels.Any())
                        {
                            _host.CommandHost.ShowPeelingElementsWarning();
                        }

                        // The model's Guid labels the change; selected matches go in Removed,
                        // peeling matches in Added, and ElementsDefaultHidden is passed as
                        // IsEnabled.
                        ItemsChangedArgs<ModelItem> data = new ItemsChangedArgs<ModelItem>
                        {
                            Label = model.Guid,
                            Source = view,
                            Removed = selectedModels,
                            Added = peelingModels,
                            IsEnabled = model.ElementsDefaultHidden,
                            ClippingPlanes = model.ClippingPlanes
                        };
                        _viewManager.ApplyCalbedexViewAsync(_viewManager.CurrentDocument.ActiveView, data);
                        return;
                    }
                    catch (Exception ex)
                    {
                        Logger.ShowErrorDialog(Logger.LogFatal(StaticStrings.ErrorApplyingNavigation, ex), null);
                        return;
                    }
                    finally
                    {
                        // Errors from EndProgress are swallowed so they cannot escape the finally
                        // and replace the outcome of the try.
                        try
                        {
                            Autodesk.Navisworks.Api.Application.EndProgress();
                        }
                        catch
                        {
                        }
                    }
                }, null);
            }
            catch (Exception ex)
            {
                Logger.ShowErrorDialog(Logger.LogFatal(StaticStrings.ErrorLoadingNavigation, ex), null);
            }
        }

        /// <returns>If no models open, show information, To notify user that they should load before trying to create comment</returns>
        public BoxCommentLocationModel GetModel()
        {
            // The result is filled inside the Send callback and returned only when no path set
            // cancelGetModel; each warning or failure path sets it, so the caller then gets null.
            BoxCommentLocationModel result = new BoxCommentLocationModel();

            bool cancelGetModel = false;
            ThreadingHelper.Send(() =>
            {
                try
                {
                    Document doc = Autodesk.Navisworks.Api.Application.ActiveDocument;
                    if (!CanCreate())
                    {
                        cancelGetModel = true;
                        return;
                    }

                    var sheetInfo = doc.ActiveSheet;
                    // Only a view sheet can be captured; a missing sheet or any other sheet type
                    // shows the load-model warning.
                    if (sheetInfo == null || sheetInfo.SheetType != SheetType.View)
                    {
                        _host.CommandHost.ShowLoadModelWarning();
                        cancelGetModel = true;
                        return;
                    }

                    Bitmap screenShot = NavisworksUtils.CreateThumbnail(doc);

                    // Each capture gets a new GUID, which SelectModel later uses as the label of
                    // the applied view.
                    result.Guid = Guid.NewGuid().ToString();
                    // The thumbnail is stored as a byte array through ImageConverter, together
                    // with the document's file name.
                    result.Snapshot = new PostLocationImage
                    {
                        Data = new ImageConverter().ConvertTo(screenShot, typeof(byte[])) as byte[],
                        FileName = doc.FileName,
                        Type = ImageType.Snapshot
                    };

                    Viewpoint selectedViewPoint = doc.CurrentViewpoint.CreateCopy();
                    CollectionHelper.ApplyViewpoint(result, selectedViewPoint);
                    result.UpVector = CollectionHelper.ConvertToLHCoordinate(result.UpVector);
                    result.Direction = CollectionHelper.ConvertToLHCoordinate(result.Direction);

                    // Converts from the Navisworks camera system (RH m/sec) to the LH Calbedex format in user defined units.
                    result.ViewPoint = CollectionHelper.ConvertToLHCoordinate(CollectionHelper.Scale(result.ViewPoint, UnitConversion2.ToMetres(doc.Units)));

                    // One tracker records both the peeling and the selection collection, and an
                    // exceeded limit is reported once, after both have run.
                    ProcessCleaner.ResourceLimitTracker limitTracker = new ProcessCleaner.ResourceLimitTracker();
                    BoxCommentLocator.BuildPeelingFromComments(doc, ref result, limitTracker);
                    result.SelectedElements = BoxCommentLocator.GetComponentsFromSelection(doc, limitTracker);
                    // No colour mappings are captured; the list stays empty.
                    result.ColorMappings = new System.Collections.Generic.List<BoxCommentLocationModelColoring>();
                    result.ClippingPlanes = BoxCommentLocator.ReadClippingPlanes(doc);

                    limitTracker.ReportLimitExceeded();

                    // With no web view session the model is still returned; otherwise the session
                    // is stopped first.
                    var session = _host.GetWebViewWindow().GetSession();
                    if (session == null)
                    {
                        return;
                    }

                    session.Stop();
                }
                catch (ClashException tooManyItemsEx)
                {
                    Logger.LogFatal(tooManyItemsEx.Message, tooManyItemsEx);
                    _host.GetWebViewWindow().RemoveDynamicContent();
                    cancelGetModel = true;
                }
                catch (Exception ex)
                {
                    Logger.ShowErrorDialog(Logger.LogFatal(StaticStrings.ErrorCreatingCommentModel, ex), null);
                    _host.GetWebViewWindow().RemoveDynamicContent();
                    cancelGetModel = true;
                }
            }, null);

            return cancelGetModel == false ? result : null;
        }

        /// <summary>
        /// Shows the load-model warning and returns false when the active document has fewer than
        /// one model.
        /// </summary>
        public bool CanCreate()
        {
            if (Autodesk.Navisworks.Api.Application.ActiveDocument?.Models.Count < 1)
            {
                _host.CommandHost.ShowLoadModelWarning();
                return false;
            }
            return true;
        }
    }
}
