/*
 * Carries minimum and maximum coordinates on the X, Y and Z axes as six independently settable
 * doubles.
 */
using Autodesk.Navisworks.Api;

namespace PluginCore.RPC
{
    public class AppAABB
    {
        public double XMin { get; set; }

        public double XMax { get; set; }

        public double YMin { get; set; }

        public double YMax { get; set; }

        public double ZMin { get; set; }

        public double ZMax { get; set; }
    }
}
