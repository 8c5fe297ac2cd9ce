/*
 * Captures a PNG screenshot of a Navisworks clash result. Both creator methods clear the
 * selection, then inside a document transaction paint the first clash item red and the second
 * green, both fully opaque. They then call FindAndHighlightClashResultView to move the view to the
 * clash and grab a bitmap through the COM API, reset the two items' materials, commit, and wrap
 * the bitmap in a LocationImage or PostLocationImage. The two creators differ only in the record
 * type and in how the file name is built. On an exception they log and return a record with null
 * Data and a fixed failure name.
 */
using System;
using System.Drawing;
using System.Linq;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.ComApi;
using Autodesk.Navisworks.Api.DocumentParts;
using Autodesk.Navisworks.Api.Interop;
using Autodesk.Navisworks.Api.Interop.ComApi;
using PluginCore.RPC;
using PluginCore.RPC.Models.ClashModels;
using PluginCore.Services;
using Color = Autodesk.Navisworks.Api.Color;


namespace NavisworksPlugin.ClashDetection
{
	public class ClashImage
	{
		static Color m_lightgray_overridecolor = new Autodesk.Navisworks.Api.Color(0xd3, 0xd3, 0xd3);
		static double backColor = 50;
		static int m_converttotransparent = -15;
		public static LocationImage CreateClashScreenshot(ModelItemCollection items, Document doc, ClashTest test, ClashResult result)
		{
			Color clashItem1Colour = null;
			Color clashItem2Colour = null;
			LocationImage locationImage = null;
			using (Transaction trans = doc.BeginTransaction(result.DisplayName + " Image Creation"))
			{
				try
				{
					//Clears any selected items before image capture in Navisworks
					doc.CurrentSelection.Clear();

					clashItem1Colour = Color.Red;
					clashItem2Colour = Color.Green;
					// ElementAtOrDefault yields null when the collection is too short, so a
					// one-item collection only gets the red override and an empty one gets none.
					if (items.ElementAtOrDefault(0) != null)
					{
						trans.Document.Models.OverridePermanentColor(new ModelItem[] { items.ElementAtOrDefault(0) }, clashItem1Colour);
						// Transparency 0 makes the item fully opaque so its override colour shows
						// clearly in the capture.
						trans.Document.Models.OverridePermanentTransparency(new ModelItem[] { items.ElementAtOrDefault(0) }, 0);
					}

					if (items.ElementAtOrDefault(1) != null)
					{
						trans.Document.Models.OverridePermanentColor(new ModelItem[] { items.ElementAtOrDefault(1) }, clashItem2Colour);
						trans.Document.Models.OverridePermanentTransparency(new ModelItem[] { items.ElementAtOrDefault(1) }, 0);
					}

					//Render
					Bitmap rawimage = null;
					// Runs while the colour overrides are still applied, so they appear in the
					// captured image.
					rawimage = FindAndHighlightClashResultView(result, test, trans.Document);

					if (items.ElementAtOrDefault(1) != null)
					{
						// Runs after the capture so the colours only affect the screenshot, then
						// the transaction is committed.
						trans.Document.Models.ResetPermanentMaterials(new ModelItem[] { items.ElementAtOrDefault(1) });
					}
					if (items.ElementAtOrDefault(0) != null)
					{
						trans.Document.Models.ResetPermanentMaterials(new ModelItem[] { items.ElementAtOrDefault(0) });
					}

					trans.Commit();

					// If the capture produced no bitmap and nothing threw, locationImage stays
					// null and the method returns null rather than the failure record.
					if (rawimage != null)
					{
						locationImage = new LocationImage { Data = rawimage.ToStream(), FileName = result.DisplayName + ".png", Metadata = null };
						rawimage.Dispose();
						rawimage = null;
					}
				}
				catch (System.Exception e)
				{
					LogService.GetInstance().Log("Error creating LocationImage for " + result.DisplayName, e, false, false);
					// A non-null record with null Data marks a failed capture, as opposed to the
					// null returned when no bitmap was produced.
					locationImage = new LocationImage { Data = null, FileName = "Failed to generate.png", Metadata = null };
					trans.Dispose();
				}
			}
			return locationImage;
		}

		public static Bitmap FindAndHighlightClashResultView(IClashResult clashResult, ClashTest clashTest, Document document)
		{
			// Takes the highlighter for this document's state and hands it a copy of the result,
			// cast by its runtime type so groups reach the group overload.
			LcClClashResultHighlighter instance = LcClClashResultHighlighter.GetInstance(document.State);
			if (clashResult is ClashResultGroup)
			{
				instance.HighlightResult(((ClashResultGroup)clashResult.CreateCopy()), clashTest);
			}
			else
			{
				instance.HighlightResult(((ClashResult)clashResult.CreateCopy()), clashTest);
			}

			// Begin then LoadCurrentResultView move the active view to the highlighted result
			// before the picture is taken.
			instance.BeginResultHighlighting(clashTest);

			instance.LoadCurrentResultView();

			Bitmap returnImage = null;

			Autodesk.Navisworks.Api.Interop.ComApi.InwOpState10 state = Autodesk.Navisworks.Api.ComApi.ComApiBridge.State;

			// Each side is raised to at least 800 pixels, e.g. a 640x1024 view is captured at
			// 800x1024.
			var viewWidth = document.ActiveView.Width > 800 ? document.ActiveView.Width : 800;

			var h = document.ActiveView.Height > 800 ? document.ActiveView.Height : 800;

			var aState = state.CurrentView;
			dynamic picture = state.CreatePicture(aState, null, viewWidth, h);
			// A zero handle means no GDI bitmap was made, so returnImage stays null.
			if (picture != null && picture.Handle != 0)
			{
				returnImage = Image.FromHbitmap(new IntPtr(picture.Handle));
			}

			// Ends highlighting and releases the highlighter only after the bitmap has been made
			// from the picture.
			instance.EndResultHighlighting();
			document.CurrentViewpoint.Value.Dispose();
			instance.Dispose();
			return returnImage;
		}

		public static PostLocationImage CreateClashScreenshotForPostLocationImage(ModelItemCollection items, Document doc, ClashTest test, ClashResult result)
		{
			Color clashItem1Colour = null;
			Color clashItem2Colour = null;
			PostLocationImage locationImage = null;
			using (Transaction trans = doc.BeginTransaction(result.DisplayName + " Image Creation"))
			{
				try
				{
					//Clears any selected items before image capture in Navisworks
					doc.CurrentSelection.Clear();

					clashItem1Colour = Color.Red;
					clashItem2Colour = Color.Green;
					if (items.ElementAtOrDefault(0) != null)
					{
						trans.Document.Models.OverridePermanentColor(new ModelItem[] { items.ElementAtOrDefault(0) }, clashItem1Colour);
						trans.Document.Models.OverridePermanentTransparency(new ModelItem[] { items.ElementAtOrDefault(0) }, 0);
					}

					if (items.ElementAtOrDefault(1) != null)
					{
						trans.Document.Models.OverridePermanentColor(new ModelItem[] { items.ElementAtOrDefault(1) }, clashItem2Colour);
						trans.Document.Models.OverridePermanentTransparency(new ModelItem[] { items.ElementAtOrDefault(1) }, 0);
					}

					//Render
					Bitmap rawimage = null;
					rawimage = FindAndHighlightClashResultView(result, test, trans.Document);

					if (items.ElementAtOrDefault(1) != null)
					{
						trans.Document.Models.ResetPermanentMaterials(new ModelItem[] { items.ElementAtOrDefault(1) });
					}

					if (items.ElementAtOrDefault(0) != null)
					{
						trans.Document.Models.ResetPermanentMaterials(new ModelItem[] { items.ElementAtOrDefault(0) });
					}

					trans.Commit();

					if (rawimage != null)
					{
						// Unlike CreateClashScreenshot, the display name goes through
						// ToValidFileName before ".png" is appended.
						locationImage = new PostLocationImage { Data = rawimage.ToStream(), FileName = result.DisplayName.ToValidFileName() + ".png", Metadata = null };
						rawimage.Dispose();
						rawimage = null;
					}
				}
				catch (System.Exception e)
				{
					LogService.GetInstance().Log("Error creating PostLocationImage " + result.DisplayName, e, false, false);
					locationImage = new PostLocationImage { Data = null, FileName = "Failed to generate.png", Metadata = null };
					trans.Dispose();
				}
			}
			return locationImage;
		}
	}
}
