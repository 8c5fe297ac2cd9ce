/*
 * Links one elevation value to an external ID; LevelMapping keeps a list of these beside its
 * levels, with neither value checked.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ResponseLevelsElevationMapping
    {
        double elevation;
        string externalID;

        public double Elevation
        {
            get => elevation;
            set => elevation = value;
        }
        public string ExternalID
        {
            get => externalID;
            set => externalID = value;
        }

    }
}
