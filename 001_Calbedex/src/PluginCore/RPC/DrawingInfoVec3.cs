/*
 * Holds a three-component vector of doubles, which DrawingInfo uses for its origin and two
 * direction vectors. Each component is stored and returned unchanged and starts at 0, so a fresh
 * instance is the zero vector until X, Y and Z are set.
 */
using System.Runtime.Serialization.Json;
using System.Xml.Linq;


namespace PluginCore.RPC
{
    public class DrawingInfoVec3
    {
        private double x;

        private double y;

        private double z;

        public double X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        public double Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        public double Z
        {
            get
            {
                return z;
            }
            set
            {
                z = value;
            }
        }
    }
}
