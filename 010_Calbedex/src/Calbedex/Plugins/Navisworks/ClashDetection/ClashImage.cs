/*
 * Takes a 400 by 400 screenshot of one clash result. Inside a document transaction, the first two
 * clashing items are tinted red and green and made fully opaque. The clash highlighter then loads
 * the result's view, and a picture is grabbed through the COM state. After that the item materials
 * are reset and the transaction is committed. The bitmap is encoded as PNG and wrapped in one of
 * two image models; the public screenshot methods differ only in that model and in whether the
 * file name is sanitized. Any exception yields a placeholder named NoImage.png with null data.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.ComApi;
using Autodesk.Navisworks.Api.Interop;
using System.Drawing;
using System.Linq;
using Color = Autodesk.Navisworks.Api.Color;
using InwOpState10 = Autodesk.Navisworks.Api.Interop.ComApi.InwOpState10;
using LcClClashResultHighlighter = Autodesk.Navisworks.Api.Interop.LcClClashResultHighlighter;
using LcOpState = Autodesk.Navisworks.Api.Interop.LcOpState;
using Calbedex.Plugins.Core.Comments.Models;

namespace Calbedex.Plugins.Navisworks.ClashDetection
{
    public static class ClashImage
    {
        static Color LightGray = new Color(0xd3, 0xd3, 0xd3);

        static double Transparency = 50.0;

        static int ColorTolerance = -15;

        public static LocationImage CreateClashScreenshot(ModelItemCollection items, Document doc, ClashTest test, ClashResult result)
        {
            LocationImage image = null;
            // The transaction is named after the result's display name, so each screenshot's
            // overrides form one named unit.
            using (var trans = doc.BeginTransaction(result.DisplayName + "_Create screenshots"))
            {
                try
                {
                    // The selection is cleared before capture so that no selected item's highlight
                    // is drawn over the red and green tints.
                    doc.CurrentSelection.Clear();

                    Color color1 = Color.Red;
                    Color color2 = Color.Green;

                    // ElementAtOrDefault returns null when the collection is shorter than the
                    // index, so a result with only one item (or none) simply skips its overrides.
                    // Transparency 0 means fully opaque.
                    if (items.ElementAtOrDefault(0) != null)
                    {
                        trans.Document.Models.OverridePermanentColor(new[] { items.ElementAtOrDefault(0) }, color1);
                        trans.Document.Models.OverridePermanentTransparency(new[] { items.ElementAtOrDefault(0) }, 0);
                    }

                    if (items.ElementAtOrDefault(1) != null)
                    {
                        trans.Document.Models.OverridePermanentColor(new[] { items.ElementAtOrDefault(1) }, color2);
                        trans.Document.Models.OverridePermanentTransparency(new[] { items.ElementAtOrDefault(1) }, 0);
                    }

                    // The capture must happen here, while the colour overrides are still applied.
                    System.Drawing.Bitmap bitmap = ClashImage.FindAndHighlightClashResultView(result, test, trans.Document);

                    // ResetPermanentMaterials clears the colour and transparency overrides set
                    // above, after the picture has been taken.
                    if (items.ElementAtOrDefault(1) != null)
                    {
                        trans.Document.Models.ResetPermanentMaterials(new[] { items.ElementAtOrDefault(1) });
                    }

                    if (items.ElementAtOrDefault(0) != null)
                    {
                        trans.Document.Models.ResetPermanentMaterials(new[] { items.ElementAtOrDefault(0) });
                    }

                    trans.Commit();

                    // The bitmap is null when the captured picture returned no handle, and then
                    // image stays null.
                    if (bitmap != null)
                    {
                        image = new LocationImage()
                        {
                            Data = NavisworksUtils.ImageToPng(bitmap),
                            FileName = result.DisplayName + ".png",
                            Metadata = null
                        };

                        // The bitmap is released once its PNG bytes have been produced.
                        bitmap.Dispose();
                        bitmap = null;
                    }
                }
                catch (System.Exception ex)
                {
                    // Any failure is logged with the result's name, and a placeholder with null
                    // data is returned so callers still get an image object.
                    Logger.LogFatal("Could not create clash image for: " + result.DisplayName, ex);
                    image = new LocationImage()
                    {
                        Data = null,
                        FileName = "NoImage.png",
                        Metadata = null
                    };

                    trans.Dispose();
                }
            }
            return image;
        }

        public static System.Drawing.Bitmap FindAndHighlightClashResultView(IClashResult clashResult, ClashTest clashTest, Document document)
        {
            // The COM state is the object that renders the current view into a picture.
            InwOpState10 comState = ComApiBridge.State;
            LcClClashResultHighlighter instance = LcClClashResultHighlighter.GetInstance((LcOpState)document.State);
            // The copy is cast according to whether the result is a group or a single clash, and
            // the highlighter is pointed at it within the given test.
            if (clashResult is ClashResultGroup)
            {
                instance.HighlightResult((SavedItem)(ClashResultGroup)clashResult.CreateCopy(), clashTest);
            }
            else
            {
                instance.HighlightResult((SavedItem)(ClashResult)clashResult.CreateCopy(), clashTest);
            }
            // The order is required: highlighting begins, the result's view is loaded into the
            // current view, the picture is captured, and then highlighting ends.
            instance.BeginResultHighlighting(clashTest);
            instance.LoadCurrentResultView();
            Bitmap bitmap = null;
            // The picture is rendered at a fixed 400 by 400 pixels. The container is dynamic, so
            // its members are resolved at run time.
            dynamic activeViewCopyContainer = comState.CreatePicture(comState.CurrentView, null, 400, 400);
            // A GetBitmap value of zero means no bitmap handle, and the method then returns null.
            if (activeViewCopyContainer != null && activeViewCopyContainer.GetBitmap != 0)
            {
                bitmap = System.Drawing.Image.FromHbitmap(new System.IntPtr(activeViewCopyContainer.GetBitmap));
            }
            instance.EndResultHighlighting();
            // The current viewpoint value and the highlighter are disposed after capture; the
            // bitmap itself goes to the caller, who owns it.
            document.CurrentViewpoint.Value.Dispose();
            instance.Dispose();
            return bitmap;
        }

        public static PostLocationImage CreateClashScreenshotForPostLocationImage(ModelItemCollection items, Document doc, ClashTest test, IClashResult result)
        {
            PostLocationImage image = null;
            // Same flow as CreateClashScreenshot, but it accepts any IClashResult, including
            // groups, and fills a PostLocationImage.
            using (var trans = doc.BeginTransaction(result.DisplayName+ "_Create screenshots"))
            {
                try
                {
                    doc.CurrentSelection.Clear();

                    Color color1 = Color.Red;
                    Color color2 = Color.Green;

                    if (items.ElementAtOrDefault(0) != null)
                    {
                        trans.Document.Models.OverridePermanentColor(new[] { items.ElementAtOrDefault(0) }, color1);
                        trans.Document.Models.OverridePermanentTransparency(new[] { items.ElementAtOrDefault(0) }, 0);
                    }

                    if (items.ElementAtOrDefault(1) != null)
                    {
                        trans.Document.Models.OverridePermanentColor(new[] { items.ElementAtOrDefault(1) }, color2);
                        trans.Document.Models.OverridePermanentTransparency(new[] { items.ElementAtOrDefault(1) }, 0);
                    }

                    System.Drawing.Bitmap bitmap = ClashImage.FindAndHighlightClashResultView(result, test, trans.Document);

                    if (items.ElementAtOrDefault(1) != null)
                    {
                        trans.Document.Models.ResetPermanentMaterials(new[] { items.ElementAtOrDefault(1) });
                    }

                    if (items.ElementAtOrDefault(0) != null)
                    {
                        trans.Document.Models.ResetPermanentMaterials(new[] { items.ElementAtOrDefault(0) });
                    }

                    trans.Commit();

                    if (bitmap != null)
                    {
                        // The display name goes through SanitizeFileName before ".png" is
                        // appended, unlike the LocationImage variant.
                        image = new PostLocationImage()
                        {
                            Data = NavisworksUtils.ImageToPng(bitmap),
                            FileName = ClashUtilities.SanitizeFileName(result.DisplayName) + ".png",
                            Metadata = null
                        };

                        bitmap.Dispose();
                        bitmap = null;
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.LogFatal("Could not create clash image for: " + result.DisplayName, ex);
                    image = new PostLocationImage()
                    {
                        Data = null,
                        FileName = "NoImage.png",
                        Metadata = null
                    };

                    trans.Dispose();
                }
            }
            return image;
        }
    }
}
