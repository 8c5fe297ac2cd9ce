/*
 * Moves comment locations between a Navisworks view and BoxCommentLocationModel objects. GetModel
 * captures the active view on the UI thread: a snapshot image, the camera converted out of
 * document units, selected and peeling elements, and clipping planes. SelectModel works the other
 * way: it restores the projection and camera from a model, applies element overrides under a
 * progress bar and hands the assembled data to the view manager. Both run their Navisworks work
 * through UiThreadDispatcher and log failures instead of throwing to the caller. GetModel signals
 * failure by returning null.
 */
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Comments.Models;
using TalbeZa.Core;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Calbedex.Plugins.Navisworks.Comments
{
    public class NavisworksCommentsCommands : IBoxCommentComposer
    {
        private Autodesk.Navisworks.Api.Viewpoint defaultViewPoint;
        private readonly ViewManager _viewManager;
        private readonly CommentsHost _host;

        internal NavisworksCommentsCommands(ViewManager viewManager, PluginHost host)
        {
            _viewManager = viewManager;
            _host = host;
        }

        public void SelectFile(string drawingExternalID)
        {
            _host.ActiveMessageBoxInfo.SelectFileMessage();
        }

        public void SelectModel(BoxCommentLocationModel model)
        {
            try
            {
                UiThreadDispatcher.Invoke(new Action(() =>
                {
                    var oldViewPoint = _viewManager.CurrentViewpoint().CreateViewpointCopy();

                    // Only the case where the model wants perspective and the view is orthographic
                    // toggles. A model asking for orthographic while the view is perspective
                    // leaves the projection unchanged.
                    var orthographicPerspectiveMatch = model.CameraProjectionType == CameraProjection.Perspective
                        && oldViewPoint.Projection == Autodesk.Navisworks.Api.ViewpointProjection.Orthographic;

                    // Change projection to meet model
                    if (orthographicPerspectiveMatch)
                    {
                        _viewManager.ToggleOrthographicPerspective();
                    }

                    // Pairs with GetModel. There the up vector goes through
                    // ConvertFromNormalLengthUnitVector and the position through ConvertToMeters
                    // with the document's length factor. Here the counterpart vector call and the
                    // reciprocal factor are used.
                    model.UpVector = ViewpointUtilities.ConvertToNormalLengthUnitVector(model.UpVector);
                    model.ViewPoint = ViewpointUtilities.ConvertToMeters(model.ViewPoint, 1 / UnitsHelper.LengthConversionFactor(_viewManager.Document.Units));

                    var viewPoint = ViewHelper.ConvertToViewpoint(model);

                    // A null viewpoint stops before the progress bar is begun, so no EndProgress
                    // is owed for it. This exception lies outside the inner try, so the inner
                    // handler does not catch it.
                    if (viewPoint == null)
                    {
                        throw new Exception("Calbedex Comment has invalid ViewPoint");
                    }

                    try
                    {
                        var progress = Autodesk.Navisworks.Api.Application.BeginProgress("Building comment in Navisworks");
                        // progress is passed by ref, so the extractor may report to it or replace
                        // it. Item1 holds the overrides for the selected elements, and Item2 holds
                        // the clash elements left visible after peeling.
                        var clashElementResult = ModelDataExtractor.OverrideElements(_viewManager.Document, model.SelectedElements, model.PeelingElements, ref progress);

                        var overridesModel = clashElementResult.Item1;
                        var overrideClashElementsToShow = clashElementResult.Item2;

                        // A cancelled progress bar abandons the comment, and the finally block
                        // below still ends progress.
                        if (progress.IsCanceled) return;

                        // Peeling that was requested but leaves nothing visible is reported. The
                        // comment is still applied, with an empty clash set.
                        if (model.PeelingElements.Count > 0 && !overrideClashElementsToShow.Any())
                        {
                            _host.ActiveMessageBoxInfo.OpenMessageBox_PeelingFailed_Error();
                        }

                        var commentModel = new ClashDataSet<ModelItem>
                        {
                            Guid = model.Guid,
                            Viewpoint = viewPoint,
                            SelectedElements = overridesModel,
                            ClashElements = overrideClashElementsToShow,
                            ElementsDefaultHidden = model.ElementsDefaultHidden,
                            ClippingPlanes = model.ClippingPlanes,
                        };

                        _viewManager.ClearClashViewModel(_viewManager.Document.ActiveView, commentModel);
                    }
                    catch (Exception e)
                    {
                        Logger.Report(Logger.LogException("Image failed to be created from ModelComment", e));
                    }
                    finally
                    {
                        // Always attempt to end progress
                        try
                        {
                            Autodesk.Navisworks.Api.Application.EndProgress();
                        }
                        catch
                        {
                            // NO-OP We cannot recover here
                        }
                    }
                }), null);
            }
            catch (Exception ex)
            {
                // Catches failures from the dispatch itself, plus any exception the delegate lets
                // escape, such as the invalid-viewpoint one.
                Logger.Report(Logger.LogException("Image failed to be created from ModelComment", ex));
            }
        }

        public BoxCommentLocationModel GetModel()
        {
            // comment starts non-null and is filled inside the UI-thread delegate. The captured
            // invalid flag decides whether comment or null is returned after Invoke.
            BoxCommentLocationModel? comment = new BoxCommentLocationModel();
            bool invalid = false;

            UiThreadDispatcher.Invoke(new Action(() =>
            {
                Document doc = null;
                try
                {
                    doc = Autodesk.Navisworks.Api.Application.ActiveDocument;
                    // CanCreate shows its own error when the document has no models.
                    if (!CanCreate())
                    {
                        invalid = true;
                        return;
                    }

                    // Only a normal sheet is captured. No active sheet, or any other sheet type,
                    // gets the without-model error.
                    if (doc.ActiveSheet == null || doc.ActiveSheet.SheetType != SheetType.Normal)
                    {
                        _host.ActiveMessageBoxInfo.OpenMessageBox_WithoutModel_Error();
                        invalid = true;
                        return;
                    }

                    var image = ViewHelper.FromView(doc);

                    comment.Guid = Guid.NewGuid().ToString();
                    // The view image is turned into a byte array with System.Drawing's
                    // ImageConverter, and the document's file name goes with it.
                    comment.Snapshot = new PostLocationImage()
                    {
                        Data = new ImageConverter().ConvertTo(image, typeof(byte[])) as byte[],
                        FileName = doc.FileName,
                        Type = ImageType.Jpeg2000
                    };

                    // The code works from a copy of the current viewpoint rather than the
                    // document's own object.
                    var dalViewPoint = doc.CurrentViewpoint.CreateCopy();

                    ViewpointUtilities.SetViewpointAsVariables(comment, dalViewPoint);
                    comment.UpVector = ViewpointUtilities.ConvertFromNormalLengthUnitVector(comment.UpVector);
                    comment.Direction = ViewpointUtilities.ConvertFromNormalLengthUnitVector(comment.Direction);
                    // The position is scaled by the document's length factor before the
                    // unit-vector conversion. SelectModel applies the reciprocal factor when it
                    // restores the position.
                    comment.ViewPoint = ViewpointUtilities.ConvertFromNormalLengthUnitVector(ViewpointUtilities.ConvertToMeters(comment.ViewPoint, UnitsHelper.LengthConversionFactor(doc.Units)));

                    ModelDataHelpers.ModelDataContext override_ret = new ModelDataHelpers.ModelDataContext();
                    // override_ret gathers state while selected and peeling elements are read into
                    // comment. It is then queried for the overridable selected elements and reset
                    // once the model is complete.
                    ModelDataExtractor.SetOverridableSelectedAndPeelingElements(doc, ref comment, override_ret);
                    comment.SelectedElements = ModelDataExtractor.GetOverridableSelectedElements(doc, override_ret);
                    comment.ColorMappings = new List<BoxCommentLocationModelColoring>();
                    comment.ClippingPlanes = ModelDataExtractor.GetClippingPlanes(doc);

                    override_ret.ResetElement();

                    var clashViewModel = _host.WebViewWindow().PageViewModel();
                    // If the page view model is absent, Reconnect is skipped.
                    clashViewModel?.Reconnect();
                }
                catch (NavisworksOperationException ex)
                {
                    // Navisworks operation errors are only logged, while other errors are also
                    // reported. Both cancel clash polling and make GetModel return null.
                    Logger.LogException(ex.Message, ex);

                    _host.WebViewWindow().CancelClashPolling();

                    invalid = true;
                }
                catch (Exception ex)
                {
                    Logger.Report(Logger.LogException("Reality Capture failed to get critical metadata", ex));

                    _host.WebViewWindow().CancelClashPolling();

                    invalid = true;
                }
            }), null);

            if (!invalid)
            {
                return comment;
            }

            return null;
        }

        public bool CanCreate()
        {
            // With no active document, the lifted comparison null < 1 is false, so this check
            // passes. Only a document with zero models fails it.
            if (Autodesk.Navisworks.Api.Application.ActiveDocument?.Models.Count < 1)
            {
                _host.ActiveMessageBoxInfo?.OpenMessageBox_WithoutModel_Error();
                return false;
            }

            return true;
        }
    }
}
