/*
 * Pairs an elevation with an external ID; LevelMapping keeps a list of these next to its levels.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ResponseLevelsElevationMapping
    {
        private double _elevation;
        private string _externalID;
        public double Elevation { get { return _elevation; } set { _elevation = value; } }
        public string ExternalID { get { return _externalID; } set { _externalID = value; } }
    }
}
