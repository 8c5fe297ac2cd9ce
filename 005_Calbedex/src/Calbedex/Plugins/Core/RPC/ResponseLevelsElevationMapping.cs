using System;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Pairs a level's ExternalID with an elevation; LevelMapping holds these next to its ViewLevel
    /// list.
    /// </summary>
    public class ResponseLevelsElevationMapping
    {
        private double _Elevation;
        public double Elevation { get { return _Elevation; } set { _Elevation = value; } }
        private string _ExternalID;
        public string ExternalID { get { return _ExternalID; } set { _ExternalID = value; } }
    }
}
