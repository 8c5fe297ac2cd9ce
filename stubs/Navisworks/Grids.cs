// Stand-in for the host's grids (Autodesk.Navisworks.Api.Grids), written for this project: the
// document's grid systems, each with its levels (name and elevation), filled by the stand-in host.
using System.Collections.Generic;

namespace Autodesk.Navisworks.Api
{
    public partial class Document
    {
        public DocumentGrids Grids { get; } = new DocumentGrids();
    }

    public class DocumentGrids
    {
        public GridSystemCollection Systems { get; } = new GridSystemCollection();
        public GridSystem ActiveSystem { get; set; }
    }

    public class GridSystemCollection : List<GridSystem> { }

    public class GridSystem
    {
        public string DisplayName { get; set; }
        public List<GridLevel> Levels { get; } = new List<GridLevel>();
    }

    public class GridLevel
    {
        public string DisplayName { get; set; }
        public double Elevation { get; set; }
    }
}
