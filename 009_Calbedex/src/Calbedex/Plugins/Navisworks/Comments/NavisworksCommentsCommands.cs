/*
 * Moves between the plugin's box-comment location model and the Navisworks 3D view. SelectModel
 * restores a stored comment: it sets the projection, builds a viewpoint, finds the selected and
 * peeling items, and applies them as one view state. GetModel goes the other way: it captures a
 * thumbnail, the camera, the selection, the view settings and the clipping planes of the active 3D
 * sheet. Both run their work through UiThread.Invoke. Positions are stored in the plugin's scale
 * and converted with the document's feet-per-unit factor: GetModel multiplies by it and
 * SelectModel divides by it. CanCreate is the model-loaded check that GetModel runs first.
 */
using Autodesk.Navisworks.Api;

using Calbedex.Plugins.Core.Comments.Models;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;


namespace Calbedex.Plugins.Navisworks.Comments
{
    public class NavisworksCommentsCommands : ICommentBoxView
    {

        private Autodesk.Navisworks.Api.Viewpoint defaultViewPoint;
        
        readonly ViewManager _viewManager;
        readonly IAppHost _host;

        internal NavisworksCommentsCommands(ViewManager viewManager, AppHost host)
        {
            _viewManager = viewManager;
            _host = host;
        }


        public void SelectFile(string drawingExternalID)
        {
            // Drawings are not handled in this Navisworks view, so choosing a file only shows the
            // notification.
            _host.Notification.ShowTwoDimensionalNotSupported();
        }

        public void SelectModel(Core.Comments.Models.BoxCommentLocationModel model)
        {
            try
            {
                UiThread.Invoke(() =>
                {
                    Progress progress = null;
                    List<ModelItem> selectedItems = null;

                    var currentViewpoint = _viewManager.GetActiveView().CreateViewpointCopy();
                    // Only perspective comments force a switch. An orthographic comment shown in a
                    // perspective view keeps its current projection.
                    if (model.CameraProjectionType == ProjectionType.Perspective)
                    {
                        if (currentViewpoint.Projection == ViewpointProjection.Orthographic)
                            _viewManager.SwitchToPerspective();
                    }

                    var originalUpVector = model.UpVector;
                    var originalViewPoint = model.ViewPoint;
                    // The model's up vector and viewpoint are swapped for Navisworks-space values
                    // only while ConvertToViewpoint runs, and are then restored, so the caller's
                    // model keeps its stored values. With a feet-per-unit factor of 2, a stored
                    // point coordinate of 10 becomes 5 here.
                    model.UpVector = CameraConversions.ToNavisworksVector(model.UpVector);
                    model.ViewPoint = CameraConversions.ScalePoint(model.ViewPoint, 1d / UnitConversions.GetFeetPerUnit(_viewManager.Document.Units));

                    var viewpoint = NavisworksCommentHelpers.ConvertToViewpoint(model);
                    model.UpVector = originalUpVector;
                    model.ViewPoint = originalViewPoint;
                    if (viewpoint == null)
                        throw new Exception("Unable to create a viewpoint from the comment location.");

                    try
                    {
                        progress = Autodesk.Navisworks.Api.Application.BeginProgress("Selecting comment elements");

                        // Item1 holds the items found for the selected elements and Item2 the
                        // items found for the peeling elements. Progress is passed by ref and may
                        // be replaced by the helper.
                        var items = SelectionHelper.FindModelItems(_viewManager.Document, model.SelectedElements, model.PeelingElements, ref progress);
                        selectedItems = items.Item1;
                        var peelingItems = items.Item2;

                        // Returning on cancel still runs the finally block, so EndProgress is
                        // called on every path after BeginProgress.
                        if (progress.IsCanceled)
                            return;

                        // The warning appears only when peeling elements were requested and none
                        // of them were found. Missing selected elements give no warning.
                        if (model.PeelingElements.Count > 0 && !peelingItems.Any())
                            _host.Notification.ShowPeelingElementsNotFound();

                        var viewState = new ViewState<ModelItem>
                        {
                            Guid = model.Guid,
                            Viewpoint = viewpoint,
                            SelectedElements = selectedItems,
                            PeelingElements = peelingItems,
                            ElementsDefaultHidden = model.ElementsDefaultHidden,
                            ClippingPlanes = model.ClippingPlanes
                        };

                        _viewManager.ApplyViewState(_viewManager.Document.ActiveView, viewState);
                    }
                    catch (Exception ex)
                    {
                        Diagnostics2.Report(Diagnostics2.Error("Select model error: ", ex), null);
                    }
                    finally
                    {
                        try
                        {
                            // Errors from EndProgress are swallowed so that they cannot hide the
                            // outcome of the view-state step.
                            Autodesk.Navisworks.Api.Application.EndProgress();
                        }
                        catch
                        {
                        }
                    }
                }, null);
 
            }
            catch (Exception e)
            {
                Diagnostics2.Report(Diagnostics2.Error("Setup / Calculation / Error: ", e), null);
            }
        }

        /// <summary>
        /// Creates a new <see cref="Core.Comments.Models.BoxCommentLocationModel"/> based on the current selection in the active 3D view.
        /// </summary>
        /// <returns><see cref="Core.Comments.Models.BoxCommentLocationModel"/></returns>
        public Calbedex.Plugins.Core.Comments.Models.BoxCommentLocationModel GetModel()
        {
            // The delegate cannot return a value, so it sets this flag on every abort path. The
            // filled result is returned only when the flag stays false.
            bool resultAbortive = false;
            var result = new Core.Comments.Models.BoxCommentLocationModel();

            UiThread.Invoke(() =>
            {
                Autodesk.Navisworks.Api.Document doc = null;
                try
                {
                    var pDoc = Autodesk.Navisworks.Api.Application.ActiveDocument;
                    // CanCreate shows its own notification, so this path only sets the flag.
                    if (!CanCreate())
                    {
                        resultAbortive = true;
                        return;
                    }
                    doc = pDoc;

                    var sheetInfo = doc.ActiveSheet;
                    // Comments need a 3D sheet. A missing sheet or a 2D sheet reuses the no-model
                    // notification.
                    if (sheetInfo == null || sheetInfo.SheetType != SheetType.Sheet3d)
                    {
                        _host.Notification.ShowNoModelLoaded();
                        resultAbortive = true;
                        return;
                    } 

                    var bitmap = NavisworksCommentHelpers.CaptureThumbnail(doc);

                    result.Guid = Guid.NewGuid().ToString();
                    // The thumbnail bitmap is converted to a byte array with ImageConverter, and
                    // the document's file name is stored with it.
                    result.Snapshot = new PostLocationImage
                    {
                        Data = new ImageConverter().ConvertTo(bitmap, typeof(byte[])) as byte[],
                        FileName = doc.FileName,
                        Type = ImageType.ThreeDimensional,

                    };


                    #region ActiveDocument Settings


                    var viewPoint = doc.CurrentViewpoint.CreateCopy();
                    
                    // The three lines below convert values already held on result after the
                    // projection step. The viewpoint is multiplied by the feet-per-unit factor,
                    // the inverse of SelectModel, so with a factor of 2 a point at 5 is stored as
                    // 10.
                    CameraConversions.SetCameraProjectionType(result, viewPoint);
                    result.UpVector = CameraConversions.ToPluginsVector3D(result.UpVector).ToVector3D();
                    result.Direction = CameraConversions.ToPluginsVector3D(result.Direction).ToVector3D();
                    result.ViewPoint = CameraConversions.ToPluginsVector3D(CameraConversions.ScalePoint(result.ViewPoint, UnitConversions.GetFeetPerUnit(doc.Units)));

                    #endregion ActiveDocument Settings

                    #region ActiveModel Settings

                    var handler = new DocumentHandlers.ActiveDocument();
                    
                    //--------------------[ Snapshot - including selected Elements peeling plane / color ]--------------------

                    SelectionHelper.ActiveDocumentViewSettings(doc, ref result, handler);

                    //--------------------[ Get selected Components Navisworks Validations ]--------------------

                    result.SelectedElements = SelectionHelper.GetClashSelectedComponents(doc, handler);

                    //------[ Navisworks does not provide access to the elements color properties ]------

                    result.ColorMappings = new List<BoxCommentLocationModelColoring>();

                    //------[ Clipping Planes ]------

                   
                    result.ClippingPlanes = SelectionHelper.GetClippingPlanes(doc);


                    #endregion ActiveModel Settings

                    handler.Dispose(); 



                    // After a successful capture, any active client service is disconnected; a
                    // null service is skipped.
                    var msg = _host.GetPluginWindow().GetClientService();

                    if (msg != null)
                    {
                        msg.Disconnect();
                    }



                }
                catch (DocumentStateException e)
                {
                    Diagnostics2.Error(e.Message, e);
                    _host.GetPluginWindow().CloseWindow();
                    resultAbortive = true;
                }
                catch (Exception ex)
                {
                    Diagnostics2.Report(Diagnostics2.Error("Get Comments Model Error", ex), null);
                    _host.GetPluginWindow().CloseWindow();
                    resultAbortive = true;
                }
            }, null);

            if (resultAbortive)
                return null;

            return result;
        }

        /// <summary>
        /// Checks the current configuration to determine if a <see cref="Core.Comments.Models.BoxCommentLocationModel"/> can be created.
        /// </summary>
        public bool CanCreate()
        {
            var doc = Autodesk.Navisworks.Api.Application.ActiveDocument;
            // A null document and a document with zero models are treated the same way.
            if (doc is null || !(doc.Models.Count >= 1))
            {
                _host.Notification.ShowNoModelLoaded();
                return false;
            }

            return true;
        }
    }

 
}
