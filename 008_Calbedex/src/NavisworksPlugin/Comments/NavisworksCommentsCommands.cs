/*
 * Moves comment viewpoints between the plugin's BoxCommentLocationModel and the Navisworks view.
 * GetModel captures the current state: a snapshot, a camera copied from the current viewpoint and
 * converted through GenericXYZ2RevitXYZ and the document's unit conversion factor, the selected
 * elements and the clipping planes. SelectModel goes the other way: it converts a stored model
 * back, finds its selected and peeling elements and applies them to the active view. Both do their
 * document work inside host.UIHost().RunEvent, and CanCreate is the shared check that a model is
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using PluginCore.Extensions;
using PluginCore.Interfaces;
using PluginCore.RPC;
using System.Drawing.Imaging;

namespace NavisworksPlugin.Comments;

public class NavisworksCommentsCommands(NavisworksViewManager viewManager, NavisworksPluginHost host) : ICommentsCommand
{
    private Viewpoint defaultViewPoint;

    /// <summary>
    /// Drawing files cannot be picked in this host, so the call only shows an error.
    /// </summary>
    public void SelectFile(string drawingExternalID)
    {
        host.ShowMessageBoxError(PluginMessages.NotSupportedDrawingsList_ErrorMessage);
    }

    /// <summary>
    /// Rebuilds a stored comment view. Exceptions raised from the RunEvent call are logged here
    /// instead of reaching the caller.
    /// </summary>
    public void SelectModel(BoxCommentLocationModel model)
    {
        try
        {
            host.UIHost().RunEvent(RunEvent);
        }
        catch (Exception ex)
        {
            LoggerService.FluentLogger.Fatal(LoggerService.FluentLogger.Fatal(PluginMessages.BoxCommentsService_GetModel_ErrorMessage, ex, true), null);
        }

        return;

        void RunEvent()
        {
            Progress? progressBar = null;

            Viewpoint viewPointCopy = viewManager.GetView()
                .CreateViewpointCopy();

            // When the stored camera is perspective but the current view is orthographic, the
            // default perspective is restored first, so the view matches the stored projection
            // type before the camera is applied.
            if (model.CameraProjectionType == CameraProjectionTypeEnum.Perspective)
            {
                if (viewPointCopy.Projection == ViewpointProjection.Orthographic)
                {
                    viewManager.RestoreDefaultPerspective();
                }
            }

            // Converts the up vector with RevitXYZ2GenericXYZ and scales the position by 1 divided
            // by the conversion factor, which is the reciprocal of the factor GetModel uses; a
            // factor of 2 gives a scale of 0.5.
            model.UpVector = model.UpVector.RevitXYZ2GenericXYZ();
            model.ViewPoint = model.ViewPoint.GenericXYZPositionRoundFeet2GenericXYZPositionMeters(
                1d / viewManager.Doc.Units.ConversionFactor());

            var viewPoint = NavisworkViewPointHelper.PostedLocationModelViewPoint2NWViewPoint(model);

            // Without a viewpoint nothing can be shown, so the callback throws before any progress
            // bar is started.
            if (viewPoint == null)
            {
                throw new Exception(PluginMessages.SetLocationViewPointError_ErrorMessage);
            }

            // Progress is started inside the try, so the finally block ends it on every path,
            // including cancellation and errors.
            try
            {
                progressBar = Autodesk.Navisworks.Api.Application.BeginProgress(PluginMessages.SelectedElements_ProgressTitle);

                var (foundModelItems, peelingModelItems) =
                    NavisworkApi.GetModelBoxComment(
                        viewManager.Doc, model.SelectedElements, model.PeelingElements, ref progressBar);

                // If the user cancelled the element search, the view is left unchanged, and
                // finally still ends the progress.
                if (progressBar.IsCanceled)
                {
                    return;
                }

                // Peeling elements were requested but none were found. The user is told, and the
                // view is still updated with what was found.
                if (model.PeelingElements.Count > 0 && !peelingModelItems.Any())
                {
                    host.ShowModelItemsPeelingNotFoundError();
                }

                var viewPointSelection = new ViewPointSelection<ModelItem>
                {
                    id = model.Guid,
                    viewPoint = viewPoint,
                    selectedElements = foundModelItems, 
                    peelingElements = peelingModelItems,
                    ElementsDefaultHidden = model.ElementsDefaultHidden, 
                    ClippingPlanes = model.ClippingPlanes 
                };

                viewManager.UpdateView(viewManager.Doc.ActiveView, viewPointSelection);
            }
            catch (Exception ex)
            {
                LoggerService.FluentLogger.Fatal(LoggerService.FluentLogger.Fatal(PluginMessages.BoxCommentsService_GetModel_ErrorMessage, ex, true), null);
            }
            finally
            {
                // A failure to end the progress is swallowed so that it cannot escape the
                // callback.
                try
                {
                    Autodesk.Navisworks.Api.Application.EndProgress();
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Captures the current view as a new comment location. retValue is set to true on any failure
    /// or refused precondition, and the method then returns null instead of the partly filled
    /// model.
    /// </summary>
    public BoxCommentLocationModel GetModel()
    {
        BoxCommentLocationModel modelLocation = new BoxCommentLocationModel();
        bool retValue = false;

        host.UIHost().RunEvent(RunEvent);

        return retValue ? null : modelLocation;

        void RunEvent()
        {
            try
            {
                Document document = Autodesk.Navisworks.Api.Application.ActiveDocument;

                if (!CanCreate())
                {
                    retValue = true;
                    return;
                }

                SheetInfo? activeSheet = document.ActiveSheet;

                // Only a sheet whose SheetType is 0 is accepted; a missing active sheet also fails
                // this pattern.
                if (activeSheet is not { SheetType: 0 })
                {
                    host.ShowMessageBoxWarning(PluginMessages.BoxComment_SheetNotRight_ErrorMessage);
                    retValue = true;
                    return;
                }

                Bitmap bitmap = NavisworkViewPointHelper.WindowToBitmap(document);

                // Every capture gets a fresh Guid string as its id.
                modelLocation.Guid = Guid.NewGuid().ToString();
                // The snapshot is the document window rendered to a bitmap, which ImageConverter
                // turns into a byte array.
                modelLocation.Snapshot = new PostLocationImage
                {
                    Data = new ImageConverter().ConvertTo(bitmap, typeof(byte[])) as byte[],
                    FileName = document.FileName,
                    Type = LocationImageTypeEnum.Location3D
                };

                // The viewpoint is copied before its values are read into the model. The up vector
                // and direction are converted and inverted, and the position is scaled by the
                // conversion factor before the axis conversion.
                Viewpoint viewpoint = document.CurrentViewpoint.CreateCopy();
                modelLocation.SetViewPointDataInModel(viewpoint);
                modelLocation.UpVector = modelLocation.UpVector.GenericXYZ2RevitXYZ().Inverse();
                modelLocation.Direction = modelLocation.Direction.GenericXYZ2RevitXYZ().Inverse();
                modelLocation.ViewPoint = modelLocation.ViewPoint
                    .GenericXYZPositionRoundFeet2GenericXYZPositionMeters(document.Units.ConversionFactor())
                    .GenericXYZ2RevitXYZ();

                // The same visibility object is passed to both element calls and is reset once
                // they and the clipping-plane read have run.
                WindowUIUtils.WindowUIUtilsVisibility visibility = new WindowUIUtils.WindowUIUtilsVisibility();
                NavisworkApi.GetSelectedElementsVisibilityError(document, ref modelLocation, visibility);
                modelLocation.SelectedElements = NavisworkApi.GetSelectedElements(document, visibility);
                modelLocation.ColorMappings = new List<BoxCommentLocationModelColoring>();
                modelLocation.ClippingPlanes = NavisworkApi.GetClippingPlanes(document);
                visibility.ResetVisibility();

                System.Windows.Controls.Control? window = host.UIHost().Window();

                // Focus goes back to the plugin window when there is one.
                window?.Focus();
            }
            catch (NotAPlugin3dViewException ex)
            {
                LoggerService.FluentLogger.Fatal(ex.Message, ex, false);
                host.UIHost().EndProgress();
                retValue = true;
            }
            catch (Exception ex)
            {
                LoggerService.FluentLogger.Fatal(LoggerService.FluentLogger.Fatal(PluginMessages.BoxCommentsService_GetModel_ErrorMessage, ex, true), null);
                host.UIHost().EndProgress();
                retValue = true;
            }
        }
    }

    /// <summary>
    /// Returns false with a warning when the active document has no models. The property pattern
    /// matches only a non-null document, so a null active document returns true.
    /// </summary>
    public bool CanCreate()
    {
        Document document = Autodesk.Navisworks.Api.Application.ActiveDocument;

        if (document is { Models.Count: < 1 })
        {
            host.ShowMessageBoxWarning(PluginMessages.ModelNotLoaded_ErrorMessage);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns an empty string; this host supplies no screenshot through this call.
    /// </summary>
    public string GetScreenShot()
    {
        return string.Empty;
    }
}
