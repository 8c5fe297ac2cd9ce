/*
 * Bridges the webview's comment commands to Navisworks. GetModel captures the current view,
 * camera, selection, peeling elements and clipping planes into a BoxCommentLocationModel, and
 * SelectModel applies a saved model back onto the active view. Both methods wrap their work in an
 * action run through ThreadRunner.Invoke and report failures through Logger and the host's warning
 * handler. GetModel converts camera values into the view format and scales the viewpoint by the
 * document's world unit scalar, and SelectModel applies the reverse conversions before building a
 * camera. CanCreate allows comment creation only when a model is loaded.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Plugins;
using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Navisworks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;

namespace Calbedex.Plugins.Navisworks.Comments
{
    /// <summary>
    /// Command for Comments
    /// </summary>
    public class NavisworksCommentsCommands : IBoxCommentLocator
    {

        /// <summary>
        /// Default cam position
        /// </summary>
        private Viewpoint defaultViewPoint;

        /// <summary>
        /// Supplies the active view, the document and the view-setting operations used when
        /// restoring a comment.
        /// </summary>
        private readonly NavisworksSession _viewManager;
        /// <summary>
        /// Provides the warning handler and the command context; the constructor stores a
        /// ClashDetectionPlugin here.
        /// </summary>
        private readonly CommentHost _host;

        /// <summary>
        /// Constructor
        /// </summary>
        internal NavisworksCommentsCommands(NavisworksSession viewManager, ClashDetectionPlugin host)
        {
            _viewManager = viewManager;
            _host = host;
        }

        /// <summary>
        /// Select file - not available in Navisworks
        /// </summary>
        /// <param name="drawingExternalID">External drawing ID</param>
        public void SelectFile(string drawingExternalID)
        {
            _host.WarningHandler.ShowFunctionalityNotAvailable();
        }

        /// <summary>
        /// Select model (Set Model in Navisworks)
        /// </summary>
        /// <param name="model">The model to select</param>
        public void SelectModel(BoxCommentLocationModel model)
        {
            try
            {
                // The restore work runs as an action passed to ThreadRunner.Invoke; the outer
                // catch logs and shows whatever escapes from building or invoking it.
                Action modelAction = new Action(() =>
                {
                    // Only the projection of this copy is read, to decide whether the view must
                    // switch to perspective.
                    var currentViewPoint = this._viewManager.GetActiveView().CreateViewpointCopy();
                    // The current projection is only switched when the comment is perspective and
                    // the view is orthographic; other combinations keep the view as it is.
                    if (model.CameraProjectionType == ProjectionType.Perspective)
                    {
                        if (currentViewPoint.Projection == ViewpointProjection.Orthographic)
                        {
                            _viewManager.SetOrthographicToPerspectiveProjection();
                        }
                    }


                    // The passed model is changed in place: its up vector and viewpoint are
                    // converted from the view format, and the viewpoint is scaled by the
                    // reciprocal of the factor GetModel uses, so a scalar of 4 gives 4 when
                    // storing and 0.25 here.
                    model.UpVector = ViewpointHelper.ConvertFromViewFormat(model.UpVector);
                    model.ViewPoint = ViewpointHelper.ConvertMetrics(model.ViewPoint, 1d / UnitConverter.GetWorldUnitScalar(_viewManager.Document.Units));


                    // A null camera aborts the action with an exception before any progress bar is
                    // opened.
                    CameraModel cameraModel = NavisworksHelpers.ConvertToCameraModel(model);
                    if (cameraModel == null)
                    {
                        throw new Exception("Failed to get common parts");
                    }

                    Progress p;
                    try
                    {
                        // The progress bar is opened here and closed in the finally block, so
                        // EndProgress runs on success, cancellation and error alike.
                        p = global::Autodesk.Navisworks.Api.Application.BeginProgress("Syncing view with comment");
                        // Item1 holds the items to highlight and Item2 the peeled items; p is
                        // passed by ref and its IsCanceled flag is checked right after.
                        var elementModelItems = BoxCommentLocator.SplitItemsByComments(_viewManager.Document, model.SelectedElements, model.PeelingElements, ref p);
                        var affectedElements = elementModelItems.Item1;
                        var peeledElements = elementModelItems.Item2;
                        if (p.IsCanceled)
                        {
                            // Cancelling leaves the view unchanged, and the finally block still
                            // ends the progress.
                            return;
                        }


                        // If peeling elements were saved but none came back, the user is warned
                        // and the view is still applied without them.
                        if (model.PeelingElements.Count > 0 && !peeledElements.Any())
                        {
                            _host.WarningHandler.ShowPeelingElementNotVisible();
                        }
                        // The comment Guid is passed as the coloring material, together with the
                        // camera, both item sets, hidden-by-default elements and clipping planes.
                        var viewArgs = new Bucket<ModelItem>()
                        {
                            ApplyColoringMaterial = model.Guid,
                            ViewPointToSet = cameraModel,
                            AffectedObjects = affectedElements,
                            PeeledObjects = peeledElements,
                            ElementsDefaultHidden = model.ElementsDefaultHidden,
                            ClippingPlanes = model.ClippingPlanes,
                        };

                        // The change targets the document's active view, not the viewpoint copied
                        // at the start.
                        _viewManager.SetView(_viewManager.Document.ActiveView, viewArgs);
                    }
                    catch (Exception e)
                    {
                        Logger.ShowError(Logger.AddLogMessage(NavisworksUiStrings.ERROR_SYNCING_NAVISWORKS_VIEW_AND_COMMENT, e), null);
                    }
                    finally
                    {
                        try
                        {
                            global::Autodesk.Navisworks.Api.Application.EndProgress();
                        }
                        catch
                        {

                        }
                    }
                });

                ThreadRunner.Invoke(modelAction, null);

            }
            catch (Exception e)
            {
                Logger.ShowError(Logger.AddLogMessage(NavisworksUiStrings.ERROR_SELECTING_MODEL, e), null);
            }
        }

        /// <summary>
        /// Gets a model to display in webview
        /// </summary>
        /// <returns>A comment</returns>
        public BoxCommentLocationModel GetModel()
        {
            // Created outside the action so the action can fill it and GetModel can return it
            // afterwards.
            BoxCommentLocationModel webViewCommentModel = new BoxCommentLocationModel();

            // Set by each failure path inside the action; when it is true after Invoke, null is
            // returned instead of a partly filled model.
            bool stopActionBecauseOfDrawingErrors = false;

            Action getModelAction = new Action(() =>
            {

                try
                {
                    Document doc = Application.ActiveDocument;

                    if (!this.CanCreate())
                    {
                        // When no model is loaded the flag is set, so null is returned rather than
                        // an empty model with no Guid.
                        stopActionBecauseOfDrawingErrors = true;
                        return;
                    }

                    // Comments are refused when the active sheet's SheetType is anything other
                    // than None; a null sheet is allowed.
                    SheetInfo currentSheet = doc.ActiveSheet;

                    if (currentSheet != null && currentSheet.SheetType != SheetType.None)
                    {
                        _host.WarningHandler.showMessage(NavisworksUiStrings.CANT_CREATE_COMMENT_ON_DRAWING);
                        stopActionBecauseOfDrawingErrors = true;
                        return;
                    }

                    // Capture the active view
                    System.Drawing.Bitmap croppedImage = NavisworksHelpers.CaptureActiveView(doc);

                    // The Guid is assigned only after the model and sheet checks have passed.
                    webViewCommentModel.Guid = Guid.NewGuid().ToString();
                    // Set screenshot.
                    webViewCommentModel.Snapshot = new PostLocationImage()
                    {
                        Data = new System.Drawing.ImageConverter().ConvertTo(croppedImage, typeof(Byte[])) as Byte[],
                        FileName = doc.FileName,
                        Type = ImageFormat2.JPG
                    };

                    // Retrieve views directions
                    Viewpoint currentCameraViewPoint = doc.CurrentViewpoint.CreateCopy();

                    // The following lines convert the model's UpVector, Direction and ViewPoint
                    // after this call has run, so it must come first.
                    ViewpointHelper.SetViewPoints(webViewCommentModel, currentCameraViewPoint);

                    webViewCommentModel.UpVector = ViewpointHelper.ConvertToViewFormat(webViewCommentModel.UpVector).ToVector();
                    webViewCommentModel.Direction = ViewpointHelper.ConvertToViewFormat(webViewCommentModel.Direction).ToVector();
                    // Only the viewpoint is scaled by the world unit scalar before format
                    // conversion; the two vectors are converted without scaling.
                    webViewCommentModel.ViewPoint = ViewpointHelper.ConvertToViewFormat(ViewpointHelper.ConvertMetrics(webViewCommentModel.ViewPoint, UnitConverter.GetWorldUnitScalar(doc.Units)));

                    // Attach selection
                    Utilities.SizeLimitChecker objselectionCurrentTuple = new Utilities.SizeLimitChecker();
                    // Both collection calls share one SizeLimitChecker, and ReportOversize runs
                    // only after both, so it reports on what both recorded.
                    BoxCommentLocator.CollectPeelingElements(doc, ref webViewCommentModel, objselectionCurrentTuple);
                    webViewCommentModel.SelectedElements = BoxCommentLocator.GetCommentLocations(doc, objselectionCurrentTuple);
                    webViewCommentModel.ColorMappings = new List<BoxCommentLocationModelColoring>();
                    webViewCommentModel.ClippingPlanes = BoxCommentLocator.GetClippingPlanes(doc);

                    objselectionCurrentTuple.ReportOversize();

                    // On success the active command, if there is one, is completed; the failure
                    // paths below end the command instead.
                    var mediator = _host.GetCommandContext()?.GetActiveCommand();
                    if (mediator != null)
                    {
                        mediator.Complete();
                    }
                }
                catch (InputException ex)
                {
                    // Input errors are only logged, while other exceptions are also shown to the
                    // user; both end the command and make GetModel return null.
                    Logger.AddLogMessage(ex.Message, ex);
                    _host.GetCommandContext().EndCommand();
                    stopActionBecauseOfDrawingErrors = true;
                }
                catch (Exception ex)
                {
                    Logger.ShowError(Logger.AddLogMessage(NavisworksUiStrings.ERROR_GETTING_INFO, ex), null);
                    _host.GetCommandContext().EndCommand();
                    stopActionBecauseOfDrawingErrors = true;
                }
            });

            ThreadRunner.Invoke(getModelAction, null);

            if (!stopActionBecauseOfDrawingErrors)
            {
                return webViewCommentModel;
            }
            return null;
        }

        /// <summary>
        /// Checks whether its possible to create a comment
        /// </summary>
        /// <returns>True if its possible</returns>
        public bool CanCreate()
        {
            // The same warning is shown whether the document is missing or has no models.
            bool stopActionBecauseNoModelIsPresent = false;

            Document doc = Application.ActiveDocument;
            if (doc != null)
            {
                if (doc.Models.Count < 1)
                {
                    stopActionBecauseNoModelIsPresent = true;
                }
            }
            else
            {
                stopActionBecauseNoModelIsPresent = true;
            }

            if (stopActionBecauseNoModelIsPresent)
            {
                _host.WarningHandler.showMessage(NavisworksUiStrings.NO_MODEL_LOADED);
                return false;
            }

            return true;
        }
    }
}
