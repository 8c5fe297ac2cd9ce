/*
 * Moves a comment's saved view between the plugin's location model and the Navisworks view.
 * GetModel runs on the UI dispatcher and captures a screenshot, the current viewpoint, the peeling
 * and selected elements, and the clipping planes into a new location model. While doing so it
 * converts vectors from Y-up to Z-up and scales positions by the document's unit factor.
 * SelectModel does the reverse: it converts the stored values back, resolves the stored elements
 * under a progress bar and restores the view from a snapshot. Both report failures through the
 * logger and the host's model manager rather than throwing to the caller.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.Controls;
using Calbedex.Plugins.Core.Comments.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Calbedex.Plugins.Navisworks.Comments
{
    /// <summary>
    /// Implementation of main comments commands for Navisworks MVP plugin.
    /// </summary>
    public class NavisworksCommentsCommands : IBoxCommentForm
    {

        #region DataAndFields
        /// <summary>
        /// The default viewpoint to restore from.
        /// </summary>
        private Viewpoint defaultViewPoint;

        private readonly ViewManager _viewManager;
        /// <summary>
        /// This field is typed as CommentsHostServices but is assigned the PluginHost given to the
        /// constructor. It supplies user messages and the screenshot behaviour.
        /// </summary>
        private readonly CommentsHostServices _host;
        #endregion

        #region Constructor

        internal NavisworksCommentsCommands(ViewManager viewManager, PluginHost host)
        {
            _viewManager = viewManager;
            _host = host;
        }
        #endregion
        #region Methods

        public void SelectFile(string drawingExternalID)
        {
            _host.ModelManager.OpenDrawingManager();
        }

        public void SelectModel(BoxCommentLocationModel model)
        {
            try
            {
                UiDispatcher.SendCommand(new Action(delegate
                {
                    // A copy of the active plugin view's viewpoint is taken only to read its
                    // current projection.
                    Viewpoint viewpoint = this._viewManager.GetActivePlugInView().CreateViewpointCopy();

                    // Switching runs only when the saved model is perspective and the current view
                    // is orthographic.
                    if (model.CameraProjectionType == ProjectionType.Perspective)
                    {
                        if (viewpoint.Projection == ViewpointProjection.Orthographic)
                        {
                            // A view saved in perspective and shown in an orthographic view is
                            // switched first; no switch is made in the other direction.
                            this._viewManager.SwitchProjectionFromOrthogonalToPerspective();
                        }
                    }

                    // These two lines undo GetModel's conversion: Z-up goes back to Y-up, and the
                    // position is divided by the unit factor. With a factor of 2, a stored
                    // coordinate of 10 becomes 5. The passed model itself is changed.
                    model.UpVector = NavisworksExtensions.ConvertZUpToYUp(model.UpVector);

                    model.ViewPoint = NavisworksExtensions.Scale(model.ViewPoint, 1.0 / UnitsHelper.GetUnitType(this._viewManager.ActiveDocument.Units));

                    ClashContext clashContext = NavisworksHelper.CreateClashContext(model);
                    if (clashContext == null)
                    {
                        // This throw comes before the inner try, so neither the inner catch nor
                        // the finally that ends progress handles it.
                        throw new Exception(TalbeZa.Core.Properties.Messages.MSG_MARKING_OBJECTS_FAILED);
                    }

                    try
                    {
                        // Progress is passed by reference so the selection lookup can report into
                        // it and its cancel state can be read afterwards.
                        Progress progress = Autodesk.Navisworks.Api.Application.BeginProgress(TalbeZa.Core.Properties.Messages.MSG_MARKING_OBJECTS);
                        (List<ModelItem> savedItems, List<ModelItem> nullableList) = SelectionConverters.getComponentSelection(this._viewManager.ActiveDocument, model.SelectedElements, model.PeelingElements, ref progress);

                        if (progress.IsCanceled)
                        {
                            // Returning on cancel still runs the finally, so the progress bar is
                            // ended.
                            return;
                        }

                        // Peeling elements were saved but none were resolved in this document. The
                        // user is warned, yet the view is still restored with an empty peeling
                        // list.
                        if (model.PeelingElements.Count > 0 && !nullableList.Any())
                        {
                            this._host.ModelManager.SendPeelingElementsInvalidMessage();
                        }

                        ModelSnapshot<ModelItem> modelSnapshot = new ModelSnapshot<ModelItem>
                        {
                            Guid = model.Guid,
                            ViewPoint = clashContext,
                            SelectedElements = savedItems,
                            PeelingElements = nullableList,
                            ElementsDefaultHidden = model.ElementsDefaultHidden,
                            ClippingPlanes = model.ClippingPlanes,
                        };
                        // The snapshot's viewpoint is the clash context built from the converted
                        // model.
                        this._viewManager.RestoreActiveViewPoint(this._viewManager.ActiveDocument.ActiveView, modelSnapshot);
                        return;
                    }
                    catch (Exception e)
                    {
                        Logger.Notify(Logger.LogError(CommandNamespaces.GetString(899375043), e), null);
                        return;
                    }
                    finally
                    {
                        try
                        {
                            // Any error from ending progress is swallowed so it cannot replace the
                            // outcome of the block above.
                            Autodesk.Navisworks.Api.Application.EndProgress();
                        }
                        catch
                        {
                        }
                    }
                }), null);
            }
            catch (Exception e)
            {
                Logger.Notify(Logger.LogError(CommandNamespaces.GetString(899374173), e), null);
            }
        }

        public BoxCommentLocationModel GetModel()
        {
            // The delegate captures this flag and the model. The method returns whatever they hold
            // when SendCommand returns, or null if the flag was set.
            bool exceptionOccurred = false;
            BoxCommentLocationModel localBoxCommentLocationModel = new BoxCommentLocationModel();

            UiDispatcher.SendCommand(new Action(delegate
            {
                try
                {
                    Document activeDocument = Autodesk.Navisworks.Api.Application.ActiveDocument;

                    if (!CanCreate())
                    {
                        exceptionOccurred = true;
                        return;
                    }

                    SheetInfo activeSheet = activeDocument.ActiveSheet;
                    // A null active sheet gives a null SheetType, which is not Scene, so it gets
                    // the same no-file message as a non-scene sheet.
                    if (((activeSheet != null) ? new SheetType?(activeSheet.SheetType) : null) != SheetType.Scene)
                    {
                        _host.ModelManager.SendNoFileSelectedMessage();
                        exceptionOccurred = true;
                        return;
                    }
                    Bitmap screenShotBitmap = NavisworksHelper.CaptureBitmap(activeDocument);

                    #region BoxCommentLocationModelCreation
                    BoxCommentLocationModel corrected = localBoxCommentLocationModel;
                    Guid guid = Guid.NewGuid();
                    corrected.Guid = guid.ToString();
                    // The screenshot is stored as the bytes ImageConverter produces from the
                    // bitmap, tagged with the document's file name.
                    localBoxCommentLocationModel.Snapshot = new PostLocationImage
                    {
                        Data = new ImageConverter().ConvertTo(screenShotBitmap, typeof(byte[])) as byte[],
                        FileName = activeDocument.FileName,
                        Type = ImageType.SCREENSHOT,
                    };

                    // Get the current viewpoint
                    Viewpoint viewpoint = activeDocument.CurrentViewpoint.CreateCopy();

                    // Copy the viewpoint into the model.
                    NavisworksExtensions.CopyViewpointTo(localBoxCommentLocationModel, viewpoint);
                    localBoxCommentLocationModel.UpVector = NavisworksExtensions.ConvertYUpToZUp(localBoxCommentLocationModel.UpVector).ToArray();
                    localBoxCommentLocationModel.Direction = NavisworksExtensions.ConvertYUpToZUp(localBoxCommentLocationModel.Direction).ToArray();
                    // The position is multiplied by the unit factor before the axis change, which
                    // is the inverse of SelectModel's division.
                    localBoxCommentLocationModel.ViewPoint = NavisworksExtensions.ConvertYUpToZUp(NavisworksExtensions.Scale(localBoxCommentLocationModel.ViewPoint, UnitsHelper.GetUnitType(activeDocument.Units)));

                    // Set the elements
                    SelectionCache.VisitedItems visitedPeelingElements = new SelectionCache.VisitedItems();
                    // The peeling step and the selection step are given the same visited set,
                    // which is cleared once both have run.
                    SelectionConverters.setViewPointPeeling(activeDocument, ref localBoxCommentLocationModel, visitedPeelingElements);
                    localBoxCommentLocationModel.SelectedElements = SelectionConverters.getViewPointComponentSelection(activeDocument, visitedPeelingElements);

                    // Set the colorings (hard-coded as empty)
                    localBoxCommentLocationModel.ColorMappings = new List<BoxCommentLocationModelColoring>();

                    // set the clippinglanes
                    localBoxCommentLocationModel.ClippingPlanes = SelectionConverters.GetCurrentClippingPlanes(activeDocument);

                    visitedPeelingElements.Clear();

                    IServiceHost myClashes = _host.GetScreenshotBehaviour().GetActiveServiceHost();
                    if ((myClashes) == null)
                    {
                        // Without an active service host, the method returns early without setting
                        // the flag, so the captured model is still returned.
                        return;
                    }
                    myClashes.Show();
                    #endregion
                }
                catch (NavisworksException naviEx)
                {
                    Logger.LogError(naviEx.Message, naviEx);
                    _host.GetScreenshotBehaviour().StopMeasure();
                    // A Navisworks error is only logged, while any other error is also notified.
                    // Both stop measurement and make GetModel return null.
                    exceptionOccurred = true;
                }
                catch (Exception e)
                {
                    Logger.Notify(Logger.LogError(TalbeZa.Core.Properties.Messages.MSG_ERROR_CREATING_SNAPSHOT, e), null);
                    _host.GetScreenshotBehaviour().StopMeasure();
                    exceptionOccurred = true;
                }
            }), null);

            return exceptionOccurred ? null : localBoxCommentLocationModel;
        }

        public bool CanCreate()
        {
            // With no active document, the null-conditional makes the comparison false, so true is
            // returned. Only a document with zero models is refused.
            if (Autodesk.Navisworks.Api.Application.ActiveDocument?.Models.Count < 1)
            {
                this._host.ModelManager.SendNoFileSelectedMessage();
                return false;
            }
            return true;
        }
        #endregion

    }
}
