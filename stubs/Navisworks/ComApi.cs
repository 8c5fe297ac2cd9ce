// Stand-in for the host's COM bridge and clash highlighter (Autodesk.Navisworks.Api.ComApi,
// .Interop), written for this project: the highlighter turns the current view to the highlighted
// result's centre; a picture of the stand-in's view carries no bitmap handle.
using System;
using Autodesk.Navisworks.Api.Clash;

namespace Autodesk.Navisworks.Api.Interop.ComApi
{
    public class InwOaPicture
    {
        public long GetBitmap { get; set; }
    }

    public class InwOpState10
    {
        public object CurrentView => Application.ActiveDocument.ActiveView;
        public InwOaPicture CreatePicture(object view, object options, int width, int height) => new InwOaPicture();
    }
}

namespace Autodesk.Navisworks.Api.ComApi
{
    public static partial class ComApiBridge
    {
        public static Interop.ComApi.InwOpState10 State { get; } = new Interop.ComApi.InwOpState10();
    }
}

namespace Autodesk.Navisworks.Api.Interop
{
    public class LcOpState
    {
    }

    public sealed class LcClClashResultHighlighter : IDisposable
    {
        private readonly Document document;
        private SavedItem result;

        private LcClClashResultHighlighter(Document document) { this.document = document; }

        public static LcClClashResultHighlighter GetInstance(LcOpState state) => new LcClClashResultHighlighter(Application.ActiveDocument);

        public void HighlightResult(SavedItem item, ClashTest test) => result = item;
        public void BeginResultHighlighting(ClashTest test) { }
        public void EndResultHighlighting() { }

        /// <summary>Looks at the result's centre from the current camera position.</summary>
        public void LoadCurrentResultView()
        {
            ClashResult clash = result as ClashResult ?? (result as ClashResultGroup)?.RepresentativeResult;
            if (clash == null) return;
            Viewpoint v = document.CurrentViewpoint.CreateCopy();
            v.AlignDirection(new Vector3D(clash.Center.X - v.Position.X, clash.Center.Y - v.Position.Y, clash.Center.Z - v.Position.Z));
            document.CurrentViewpoint.CopyFrom(v);
        }

        public void Dispose() { }
    }
}
