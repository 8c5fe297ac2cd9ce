/*
 * Captures a 400 by 400 picture of a Navisworks clash result, with the first two given items
 * tinted red and green, and packages it as PNG bytes with a file name. Both public builders follow
 * the same path: open a document transaction, override item color and transparency, call
 * FindAndHighlightClashResultView to drive the clash highlighter and grab the current view through
 * the COM bridge, then reset the items' materials and commit. They differ only in the result type
 * they accept, the image model they return, and whether the display name is sanitized. An
 * exception after the transaction opens yields a placeholder image with no data instead of
 * propagating.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.ComApi;
using Autodesk.Navisworks.Api.Interop;
using Calbedex.Plugins.Core.Comments.Models;
using Color = Autodesk.Navisworks.Api.Color;

#endregion

namespace Calbedex.Plugins.Navisworks.ClashDetection
{
    public static class ClashImage
    {
        private static Color grayColor = new Color(211d, 211d, 211d);
        private static double distance = 50;
        private static int angle = -15;

        /// <summary>
        /// Returns a LocationImage with PNG data on success, null when the capture yields no
        /// bitmap, and a placeholder with null Data when anything inside the try throws. Only items
        /// at index 0 and 1 are tinted; ElementAtOrDefault returns null for a missing index, so a
        /// one-item collection tints only that item and an empty one tints nothing while the view
        /// is still captured.
        /// </summary>
        public static LocationImage CreateClashScreenshot(
            ModelItemCollection items,
            Document doc,
            ClashTest test,
            ClashResult result
        )
        {
            LocationImage imageResult = null;
            using (var transaction = doc.BeginTransaction($"{result.DisplayName}_clash_screenshot"))
            {
                try
                {
                    doc.CurrentSelection.Clear();
                    var itemAColor = Color.Red;
                    var itemBColor = Color.Green;

                    // Item A is drawn red and fully opaque (transparency 0); item B below gets the
                    // same treatment in green.
                    if (items.ElementAtOrDefault(0) != null)
                    {
                        transaction.Document.Models.OverridePermanentColor(
                            new[]
                            {
                                items.ElementAtOrDefault(0)
                            },
                            itemAColor
                        );
                        transaction.Document.Models.OverridePermanentTransparency(
                            new[]
                            {
                                items.ElementAtOrDefault(0)
                            },
                            0
                        );
                    }

                    if (items.ElementAtOrDefault(1) != null)
                    {
                        transaction.Document.Models.OverridePermanentColor(
                            new[]
                            {
                                items.ElementAtOrDefault(1)
                            },
                            itemBColor
                        );
                        transaction.Document.Models.OverridePermanentTransparency(
                            new[]
                            {
                                items.ElementAtOrDefault(1)
                            },
                            0
                        );
                    }

                    // The overrides must already be applied here, because the picture is taken
                    // inside this call.
                    var image = FindAndHighlightClashResultView(result, test, transaction.Document);

                    // The tints are removed right after capture, item B then item A, so both are
                    // reset before the transaction is committed.
                    if (items.ElementAtOrDefault(1) != null)
                    {
                        transaction.Document.Models.ResetPermanentMaterials(
                            new[]
                            {
                                items.ElementAtOrDefault(1)
                            }
                        );
                    }

                    if (items.ElementAtOrDefault(0) != null)
                    {
                        transaction.Document.Models.ResetPermanentMaterials(
                            new[]
                            {
                                items.ElementAtOrDefault(0)
                            }
                        );
                    }

                    transaction.Commit();

                    // The Bitmap is disposed once its PNG bytes are built; when no picture was
                    // captured, imageResult stays null rather than becoming the failure
                    // placeholder.
                    if (image != null)
                    {
                        imageResult = new LocationImage
                        {
                            Data = NavisworksHelpers.ImageToPngBytes(image),
                            FileName = $"{result.DisplayName}_3D_Clash_View.png",
                            Metadata = null
                        };
                        image.Dispose();
                        image = null;
                    }
                }
                catch (Exception e)
                {
                    // The log entry names the result, but the placeholder uses one fixed file
                    // name, so several failures in a batch share that name.
                    Logger.HandleError("Clash_Screenshot_FAILED: " + result.DisplayName, e);
                    imageResult = new LocationImage
                    {
                        Data = null,
                        FileName = "Clash_Screenshot_FAILED.png",
                        Metadata = null
                    };

                    transaction.Dispose();
                }
            }

            return imageResult;
        }

        /// <summary>
        /// Highlights a copy of the clash result through the interop highlighter, loads its view,
        /// and renders the current view through the COM API, returning null if the COM picture is
        /// missing or its handle is zero.
        /// </summary>
        public static Bitmap FindAndHighlightClashResultView(
            IClashResult clashResult,
            ClashTest clashTest,
            Document document
        )
        {
            var comApiState = ComApiBridge.State;
            var highlighter = LcClClashResultHighlighter.GetInstance(document.State);
            // Groups and single results are copied before going to the highlighter; an
            // IClashResult that is neither ClashResultGroup nor ClashResult makes the cast throw
            // InvalidCastException, which the callers' catch turns into the failure placeholder.
            if (clashResult is ClashResultGroup result)
            {
                highlighter.HighlightResult(result.CreateCopy(), clashTest);
            }
            else
            {
                highlighter.HighlightResult(((ClashResult)clashResult).CreateCopy(), clashTest);
            }

            // Highlighting begins before the view is loaded and ends only after the capture, so
            // the picture shows the highlighted state.
            highlighter.BeginResultHighlighting(clashTest);
            highlighter.LoadCurrentResultView();
            Bitmap result1 = null;
            // The COM picture is used through dynamic, so Handle is resolved at runtime; a zero
            // handle means there is no bitmap to wrap.
            dynamic o = comApiState.CreatePicture(comApiState.CurrentView, null, 400, 400);
            if (o != null && o.Handle != 0)
            {
                // FromHbitmap builds a new GDI+ Bitmap from the GDI handle, and the returned
                // Bitmap is the caller's to dispose.
                result1 = Image.FromHbitmap(new IntPtr(o.Handle));
            }

            highlighter.EndResultHighlighting();
            document.CurrentViewpoint.Value.Dispose();
            highlighter.Dispose();
            return result1;
        }

        /// <summary>
        /// Same sequence as CreateClashScreenshot, but it accepts any IClashResult, so groups can
        /// be captured, returns a PostLocationImage, and sanitizes the display name for the success
        /// file name; the log message still uses the raw name.
        /// </summary>
        public static PostLocationImage CreateClashScreenshotForPostLocationImage(
            ModelItemCollection items,
            Document doc,
            ClashTest test,
            IClashResult result
        )
        {
            PostLocationImage imageResult = null;
            using (var transaction = doc.BeginTransaction($"{result.DisplayName}_clash_screenshot"))
            {
                try
                {
                    doc.CurrentSelection.Clear();
                    var itemAColor = Color.Red;
                    var itemBColor = Color.Green;

                    if (items.ElementAtOrDefault(0) != null)
                    {
                        transaction.Document.Models.OverridePermanentColor(
                            new[]
                            {
                                items.ElementAtOrDefault(0)
                            },
                            itemAColor
                        );
                        transaction.Document.Models.OverridePermanentTransparency(
                            new[]
                            {
                                items.ElementAtOrDefault(0)
                            },
                            0
                        );
                    }

                    if (items.ElementAtOrDefault(1) != null)
                    {
                        transaction.Document.Models.OverridePermanentColor(
                            new[]
                            {
                                items.ElementAtOrDefault(1)
                            },
                            itemBColor
                        );
                        transaction.Document.Models.OverridePermanentTransparency(
                            new[]
                            {
                                items.ElementAtOrDefault(1)
                            },
                            0
                        );
                    }

                    // The result is passed through unchanged; FindAndHighlightClashResultView
                    // chooses group or single handling.
                    var image = FindAndHighlightClashResultView(result, test, transaction.Document);

                    if (items.ElementAtOrDefault(1) != null)
                    {
                        transaction.Document.Models.ResetPermanentMaterials(
                            new[]
                            {
                                items.ElementAtOrDefault(1)
                            }
                        );
                    }

                    if (items.ElementAtOrDefault(0) != null)
                    {
                        transaction.Document.Models.ResetPermanentMaterials(
                            new[]
                            {
                                items.ElementAtOrDefault(0)
                            }
                        );
                    }

                    transaction.Commit();

                    if (image != null)
                    {
                        imageResult = new PostLocationImage
                        {
                            Data = NavisworksHelpers.ImageToPngBytes(image),
                            FileName = $"{ClashReportHelper.SanitizeFileName(result.DisplayName)}_3D_Clash_View.png",
                            Metadata = null
                        };
                        image.Dispose();
                        image = null;
                    }
                }
                catch (Exception e)
                {
                    Logger.HandleError("Clash_Screenshot_FAILED: " + result.DisplayName, e);
                    // Data is null here, so code writing the PNG has to check Data first.
                    imageResult = new PostLocationImage
                    {
                        Data = null,
                        FileName = "Clash_Screenshot_FAILED.png",
                        Metadata = null
                    };

                    transaction.Dispose();
                }
            }

            return imageResult;
        }
    }
}
