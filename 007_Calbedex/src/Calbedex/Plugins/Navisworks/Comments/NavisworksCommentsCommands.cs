/*
 * Moves comment locations between the plugin's BoxCommentLocationModel and the Navisworks view.
 * SelectModel applies a stored model: it converts the model's up vector and viewpoint, finds the
 * selected and peeling model items, and moves the active view there. GetModel does the reverse: it
 * captures a thumbnail, the current viewpoint, markup state, selection and clipping planes, then
 * asks the host to open the comment dialog. Both do their work in a local function passed to
 * StaThreadHelper.RunOnSTAThread. CanCreate guards capture against a document with no models.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using Calbedex.CalbedexNavisworksPlugin.Comments;
using Calbedex.CalbedexNavisworksPlugin.Plugin.Controller.Search;
using TalbeZa.Core.SharedCommands;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.Interop.ComApi;
using Autodesk.Navisworks.Api.Resolve;
using Autodesk.Navisworks.Interop.ComApi;
using CalbedexNavisworksPlugin.Extensions;
using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Comments.Models.Comment;
using Calbedex.Plugins.Navisworks.Comments;
using Calbedex.Plugins.Navisworks.Coordinate;
using TalbeZa.Core.CommandsBaseClasses;

namespace Calbedex.Plugins.Navisworks.Comments
{
    public class NavisworksCommentsCommands : IBoxSyncCommands
    {
        private Viewpoint defaultViewPoint = null;
        private readonly ViewManager _viewManager;
        private readonly IPluginHost _host;

        internal NavisworksCommentsCommands(ViewManager viewManager, IPluginHost host)
        {
            _viewManager = viewManager;
            _host = host;
        }
        /// <summary>
        /// File selection shows a not-supported message and does nothing else.
        /// </summary>
        public void SelectFile(string drawingExternalID)
        {
            _host.MessageBox.OnSelectFileNotSupported();
        }

        public void SelectModel(BoxCommentLocationModel model)
        {
            void SelectCommentLocationModel()
            {
                var viewpoint = _viewManager.GetCurrentView().CreateViewpointCopy();
                // The camera is switched to orthographic only when the model asks for it and the
                // view is perspective. A perspective model never switches an orthographic view
                // back.
                if (model.CameraProjectionType == ProjectionType.Orthogonal)
                {
                    if (viewpoint.Projection == ViewpointProjection.Perspective)
                    {
                        _viewManager.SetCameraOrthographic();
                    }
                }
                
                // These conversions overwrite the caller's model in place, so passing the same
                // instance again converts it a second time. ViewPoint is multiplied by the
                // reciprocal of the document's length conversion factor, so a factor of 2
                // multiplies it by 0.5. GetModel applies the reverse conversions.
                model.UpVector = model.UpVector.ConvertForGismospaceCoordinateSystem();
                model.ViewPoint = model.ViewPoint * (1.0 / _viewManager.CSActiveDoc.Units.GetLengthConversionFactor());

                var commentLocationSection = model.CreateGeometrySection();
                // This exception is thrown before the progress bar starts and outside the inner
                // try, so the catch below does not handle it.
                if (commentLocationSection == null)
                {
                    throw new Exception("Error: Unable to extract viewpoint from api response (VP probably NULL).");
                }

                try
                {
                    // guiProgressBar is passed by ref to the search, and its IsCanceled flag is
                    // checked after the search returns.
                    var guiProgressBar = Autodesk.Navisworks.Api.Application.BeginProgress("Searching document");
                    var (selectedModelItems, peelingModelItems) = _viewManager.CSActiveDoc.GetModelItems(model.SelectedElements, model.PeelingElements, ref guiProgressBar);

                    // A cancelled search moves the view nowhere; the finally block still ends the
                    // progress bar.
                    if (guiProgressBar.IsCanceled)
                    {
                        return;
                    }

                    // Only missing peeling items get a message, and only when some were requested;
                    // navigation still goes ahead. Missing selected items are not reported.
                    if (model.PeelingElements.Count > 0 && !peelingModelItems.Any())
                    {
                        _host.MessageBox.OnPeelingElementNotFoundInModel();
                    }

                    var comment = new Navisworksmviewpoint<ModelItem>()
                    {
                        Guid = model.Guid,
                        ViewpointMiddleware = commentLocationSection,
                        SelectedModelItems = selectedModelItems,
                        PeelingModelItems = peelingModelItems,
                        ElementsDefaultHidden = model.ElementsDefaultHidden,
                        ClippingPlanes = model.ClippingPlanes
                    };
                    // The viewpoint, both item sets, the hidden-by-default flag and the clipping
                    // planes are applied together to the document's active view.
                    _viewManager.TryGoToMviewpoint(_viewManager.CSActiveDoc.ActiveView, comment);
                }
                catch (Exception ex)
                {
                    Logger.ReportError(Logger.LogError(Common.Constants.STR_IssueMsgFailedToActivePlugin, ex), null);
                }
                finally
                {
                    // EndProgress runs after success, cancel and error alike. Its own exceptions
                    // are swallowed so they do not replace the outcome above.
                    try
                    {
                        Autodesk.Navisworks.Api.Application.EndProgress();
                    }
                    catch
                    {
                    }
                }
            }

            try
            {
                StaThreadHelper.RunOnSTAThread(SelectCommentLocationModel, null);
            }
            catch (Exception ex)
            {
                Logger.ReportError(Logger.LogError(Common.Constants.STR_IssueMsgFailedToActivePlugin, ex), null);
            }

        }

        public BoxCommentLocationModel GetModel()
        {
            
            // Starts as an empty model, but every failure path sets
            // exceptionWhenCreatingScreenshot, so the caller gets null rather than this
            // placeholder.
            BoxCommentLocationModel boxCommentLocationModel = new BoxCommentLocationModel();
            var exceptionWhenCreatingScreenshot = false;
            void CreateBoxCommentLocationModel()
            {
                try
                {
                    var oDoc = Autodesk.Navisworks.Api.Application.ActiveDocument;

                    // The null document is checked here because CanCreate lets it through.
                    if (oDoc == null || !CanCreate())
                    {
                        exceptionWhenCreatingScreenshot = true;
                        return;
                    }

                    // Only a view sheet can be captured; any other sheet type shows a message and
                    // fails.
                    if (oDoc.ActiveSheet == null || oDoc.ActiveSheet.SheetType != SheetType.View)
                    {
                        _host.MessageBox.OnActiveLayoutSheetIsNotAModel();
                        exceptionWhenCreatingScreenshot = true;
                        return;
                    }

                    // ImageConverter turns the thumbnail image into a byte array, which is stored
                    // with the document's file name.
                    var image = oDoc.ActiveSheet.GenerateHighQualityViewThumbnail();
                    // Each capture gets a new GUID, so two captures of the same view produce
                    // distinct models.
                    boxCommentLocationModel = new BoxCommentLocationModel
                    {
                        Guid = Guid.NewGuid().ToString(),
                        Snapshot = new PostLocationImage
                        {
                            Data = new ImageConverter().ConvertTo(image, typeof(byte[])) as byte[],
                            FileName = oDoc.FileName,
                            Type = ImageKind.Screenshot
                        }
                    };

                    var currentView = oDoc.CurrentViewpoint.CreateCopy();
                    boxCommentLocationModel.SetBasicValues(currentView);
                    // Camera values copied from the viewpoint are converted out of Navisworks
                    // space. ViewPoint is also scaled by the reciprocal of the length conversion
                    // factor, mirroring SelectModel.
                    boxCommentLocationModel.UpVector = boxCommentLocationModel.UpVector.ConvertFromGismospaceCoordinateSystem();
                    boxCommentLocationModel.Direction = boxCommentLocationModel.Direction.ConvertFromGismospaceCoordinateSystem();
                    boxCommentLocationModel.ViewPoint = boxCommentLocationModel.ViewPoint.ConvertFromGismospaceCoordinateSystem(1.0 / oDoc.Units.GetLengthConversionFactor());
                    
                    // Markup, selection and clipping are all read while this StateChanges is
                    // alive, and it is disposed afterwards. ColorMappings is left as an empty
                    // list.
                    using (var stateChanges = new StateChanges())
                    {
                        oDoc.GetMarkupState(ref boxCommentLocationModel, stateChanges);
                        boxCommentLocationModel.SelectedElements = oDoc.GetSelectedObjects(stateChanges);
                        boxCommentLocationModel.ColorMappings = new List<BoxCommentLocationModelColoring>();
                        boxCommentLocationModel.ClippingPlanes = oDoc.GetClipping();
                    }

                    // Because of ?., no dialog opens and no error is raised when there is no
                    // current document access.
                    _host.GetCurrentDocumentAccess()?.OpenCommentDialog();
                }
                catch (NavisworksException ex)
                {
                    // Any failure, including one in the dialog call after the model is built,
                    // marks the task complete and makes GetModel return null.
                    Logger.LogError(ex.Message, ex);
                    _host.GetCurrentDocumentAccess().PluginTaskCompleted();
                    exceptionWhenCreatingScreenshot = true;
                }
                catch (Exception ex)
                {
                    Logger.LogError(Common.Constants.STR_IssueMsgFailedToActivePlugin + ex);
                    _host.GetCurrentDocumentAccess().PluginTaskCompleted();
                    exceptionWhenCreatingScreenshot = true;
                }

            }

            StaThreadHelper.RunOnSTAThread(CreateBoxCommentLocationModel, null);

            // The flag is read after RunOnSTAThread returns; the local function is what sets it.
            return exceptionWhenCreatingScreenshot ? null : boxCommentLocationModel;
        }

        public bool CanCreate()
        {
            // A null active document passes this check.
            if (Autodesk.Navisworks.Api.Application.ActiveDocument is { Models.Count: < 1 })
            {
                // Only a loaded document with zero models fails this check.
                _host.MessageBox.OnNoModelLoaded();
                return false;
            }

            return true;
        }
    }
}
