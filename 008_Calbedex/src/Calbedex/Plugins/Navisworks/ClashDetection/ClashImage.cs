using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.ComApi;
using Autodesk.Navisworks.Api.Interop;
using Autodesk.Navisworks.Api.Interop.ComApi;
using System;
using System.Drawing;
using System.Linq;
using Calbedex.Plugins.Core.Comments.Models;
using Color = Autodesk.Navisworks.Api.Color;

namespace Calbedex.Plugins.Navisworks.ClashDetection
{
    public static class ClashImage
    {
        // Define colors for highlighting clashing items
        private static Color hitColor = new Color(211.0, 211.0, 211.0);    // Light gray for first item
        private static double transparency = 50.0;                       // 50% transparency for non-highlighted items
        private static int hitLightness = -15;                            // Darken the color by 15%


        // Create a screenshot of clashing objects and their clash view
        public static LocationImage CreateClashScreenshot(ModelItemCollection items, Document doc, Autodesk.Navisworks.Api.Clash.ClashTest test, Autodesk.Navisworks.Api.Clash.ClashResult result)
        {
            LocationImage detailImage = null;

            // All colour and transparency overrides go into one named transaction. The name is the
            // clash name followed by "# Create Image", e.g. "Clash12# Create Image".
            using (Transaction tr = doc.BeginTransaction(result.DisplayName + "# Create Image"))
            {
                try
                {
                    // Clearing the selection keeps the selection highlight from covering the red
                    // and green overrides in the picture.
                    doc.CurrentSelection.Clear(); // Deselect everything in the UI

                    // If we have items to process
                    if (items.ElementAtOrDefault(0) != null)
                    {
                        // Apply red highlighting to the first clashing item
                        Color hitColor = Color.Red; // Define red color for clash visualization
                        // Only the first two entries of items are used. Any later entries are
                        // never coloured. An empty collection skips both blocks and still takes
                        // the picture.
                        tr.Document.Models.OverridePermanentColor(new[] { items.ElementAtOrDefault(0) }, hitColor);
                        // A transparency of 0 makes the item opaque. This keeps it visible even if
                        // it was see-through in the model before.
                        tr.Document.Models.OverridePermanentTransparency(new[] { items.ElementAtOrDefault(0) }, 0); // Make item fully visible
                    }

                    // With a single item, only that one is shown in red and nothing is coloured
                    // green.
                    if (items.ElementAtOrDefault(1) != null)
                    {
                        // Apply green highlighting to the second clashing item
                        Color hitColor = Color.Green; // Define green color for second item
                        tr.Document.Models.OverridePermanentColor(new[] { items.ElementAtOrDefault(1) }, hitColor);
                        tr.Document.Models.OverridePermanentTransparency(new[] { items.ElementAtOrDefault(1) }, 0); // Make item fully visible
                    }

                    // Capture a screenshot of the clash view with highlighted items
                    var bitmap = FindAndHighlightClashResultView(result, test, tr.Document);

                    // Clean up transparency modification
                    if (items.ElementAtOrDefault(1) != null)
                    {
                        // Materials are reset only after the screenshot. If they were reset before
                        // the capture, the picture would show the items in their own colours
                        // instead of red and green.
                        tr.Document.Models.ResetPermanentMaterials(new[] { items.ElementAtOrDefault(1) }); // Restore original material on the second item
                    }

                    // Restore the original visual material for the first item
                    if (items.ElementAtOrDefault(0) != null)
                    {
                        tr.Document.Models.ResetPermanentMaterials(new[] { items.ElementAtOrDefault(0) });
                    }

                    // The reset calls above sit inside this same transaction. Committing it is
                    // what applies them, so the items return to their own materials once the
                    // picture is taken.
                    tr.Commit(); // Always commit to cleanup the material.

                    // If a screenshot was successfully generated
                    // Create location image with the clash view screenshot
                    if (bitmap != null)
                    {
                        // The file name is the raw clash display name plus ".png". Unlike the post
                        // variant, it is not cleaned of characters that are invalid in file names.
                        detailImage = new LocationImage
                        {
                            Data = ViewHelper.ConvertBitmapToByteArray(bitmap), // Convert bitmap to byte array for storage
                            FileName = result.DisplayName + ".png",     // Name the image file based on clash name
                            Metadata = null
                        };

                        // Cleanup the bitmap
                        bitmap.Dispose();
                        // The PNG bytes have already been copied into Data, so the bitmap is no
                        // longer needed here.
                        bitmap = null;
                    }

                }
                catch (Exception ex)
                {
                    // The error is logged and shown to the user here and is not thrown again, so
                    // one failed clash does not stop the caller.
                    Logger.ErrorAndShowMsgBox("Failed to create image for clash: " + result.DisplayName, ex);
                    // On any failure the caller still gets an image object, with null Data and a
                    // fixed file name. Only the normal path returns null, when the screenshot
                    // failed without an exception.
                    detailImage = new LocationImage
                    {
                        Data = null,
                        FileName = "Bitmap_Failed.png",
                        Metadata = null
                    };
                    tr.Dispose();
                }
            }

            // This is null when the capture produced no bitmap and no exception was raised.
            return detailImage;
        }


        /// <summary>
        /// Gets a screenshot of the clash result in the current viewpoint.
        /// This method performs the following steps:
        /// 1. Uses the LcClClashResultHighlighter's "highlight clash result in viewpoint" functionality
        ///    to create a copy of the clashResult, but in the context of the active viewpoint.
        ///    The highlighting leaves the clashing items in a visible state, rather than invisible,
        ///    which is needed in order for the "LoadCurrentResultView" method to work to zoom into
        ///    the clashing items.
        /// 2. Uses the ComApi to generate a screenshot of the clash view.
        /// </summary>
        /// <param name="clashResult">The clash result to be screen captured.</param>
        /// <param name="clashTest">The clash test to be used.</param>
        /// <param name="document">The document to work on.</param>
        /// <returns>A screenshot of the current viewpoint as a variable.</returns>
        public static Bitmap FindAndHighlightClashResultView(IClashResult clashResult, ClashTest clashTest, Document document)
        {
            // Get the document state
            InwOpState10 state = ComApiBridge.State;

            // Create the Clash Result Highlighter
            LcClClashResultHighlighter highlighter = LcClClashResultHighlighter.GetInstance(document.State);

            // Local variable for the Image data
            Bitmap bitmap = null;

            // Highlight the clash result in the current viewpoint
            if (clashResult is ClashResultGroup)
            {
                // A group and a single result are copied through their own concrete types. The
                // highlighter works on the copy, and the stored clash result is left as it is.
                highlighter.HighlightResult(((ClashResultGroup)clashResult).CreateCopy(), clashTest);
            }
            else
            {
                highlighter.HighlightResult(((ClashResult)clashResult).CreateCopy(), clashTest);
            }

            // Highlighting starts only after the copied result has been handed to the highlighter,
            // so that LoadCurrentResultView has a current result to zoom to.
            highlighter.BeginResultHighlighting(clashTest);

            // Zoom into the highlighted clashing items
            highlighter.LoadCurrentResultView();

            // Generate an image of the current viewpoint using the ComApi
            dynamic picture = state.CreatePicture(state.CurrentView, null, 400, 400);

            // If an image handle (pointer) was successfully created
            if (picture != null && picture.Handle != 0)
            {
                // Create a bitmap from the screenshot data
                bitmap = Image.FromHbitmap(new IntPtr(picture.Handle));
            }

            // Cleanup
            highlighter.EndResultHighlighting();
            document.CurrentViewpoint.Value.Dispose();
            highlighter.Dispose();

            // The result is null when no picture could be taken. It belongs to the caller, who
            // must dispose it.
            return bitmap;
        }


        // Create a screenshot of clashing objects and their clash view for posting a location image with a comment
        public static PostLocationImage CreateClashScreenshotForPostLocationImage(ModelItemCollection items, Document doc, Autodesk.Navisworks.Api.Clash.ClashTest test, Autodesk.Navisworks.Api.Clash.IClashResult result)
        {
            PostLocationImage detailImage = null;

            // Same sequence as CreateClashScreenshot. This version takes any IClashResult,
            // including groups, and returns a PostLocationImage.
            using (Transaction tr = doc.BeginTransaction(result.DisplayName + "# Create Image"))
            {
                try
                {
                    doc.CurrentSelection.Clear(); // Deselect everything in the UI

                    // If we have items to process
                    if (items.ElementAtOrDefault(0) != null)
                    {
                        // Apply red highlighting to the first clashing item
                        Color hitColor = Color.Red; // Define red color for clash visualization
                        tr.Document.Models.OverridePermanentColor(new[] { items.ElementAtOrDefault(0) }, hitColor);
                        tr.Document.Models.OverridePermanentTransparency(new[] { items.ElementAtOrDefault(0) }, 0); // Make item fully visible
                    }

                    if (items.ElementAtOrDefault(1) != null)
                    {
                        // Apply green highlighting to the second clashing item
                        Color hitColor = Color.Green; // Define green color for second item
                        tr.Document.Models.OverridePermanentColor(new[] { items.ElementAtOrDefault(1) }, hitColor);
                        tr.Document.Models.OverridePermanentTransparency(new[] { items.ElementAtOrDefault(1) }, 0); // Make item fully visible
                    }

                    // Capture a screenshot of the clash view with highlighted items
                    var bitmap = FindAndHighlightClashResultView(result, test, tr.Document);

                    // Clean up transparency modification
                    if (items.ElementAtOrDefault(1) != null)
                    {
                        tr.Document.Models.ResetPermanentMaterials(new[] { items.ElementAtOrDefault(1) }); // Restore original material on the second item
                    }

                    // Restore the original visual material for the first item
                    if (items.ElementAtOrDefault(0) != null)
                    {
                        tr.Document.Models.ResetPermanentMaterials(new[] { items.ElementAtOrDefault(0) });
                    }

                    tr.Commit(); // Always commit to cleanup the material.

                    // If a screenshot was successfully generated
                    // Create location image with the clash view screenshot
                    if (bitmap != null)
                    {
                        detailImage = new PostLocationImage
                        {
                            Data = ViewHelper.ConvertBitmapToByteArray(bitmap), // Convert bitmap to byte array for storage
                            FileName = ClashTestMapper.CleanFileName(result.DisplayName) + ".png",     // Name the image file based on clash name, sanitizing filename to remove any invalid characters
                            Metadata = null
                        };

                        // Cleanup the bitmap
                        bitmap.Dispose();
                        // The PNG bytes have already been copied into Data, so the bitmap is no
                        // longer needed here.
                        bitmap = null;
                    }

                }
                catch (Exception ex)
                {
                    Logger.ErrorAndShowMsgBox("Failed to create image for clash: " + result.DisplayName, ex);
                    // On any failure the caller still gets an image object, with null Data and a
                    // fixed file name, so a failed capture can be told apart from a missing
                    // screenshot.
                    detailImage = new PostLocationImage
                    {
                        Data = null,
                        FileName = "Bitmap_Failed.png",
                        Metadata = null
                    };
                    tr.Dispose();
                }
            }

            // This is null when the capture produced no bitmap and no exception was raised.
            return detailImage;
        }
    }
}
