/*
 * Holds six double bounds, a minimum and a maximum for each of the X, Y and Z axes, as plain
 * get/set properties with no logic between them. Each setter stores its value unchanged, so the
 * object never checks that a Min lies at or below its Max.
 */
namespace PluginCore.RPC
{
    public class AppAABB
    {
        /// <summary>
        /// All six fields start at 0.0, so a freshly built instance reads 0 on every bound, and an
        /// unset bound can't be told apart from a real zero.
        /// </summary>
        double xMin;
        double xMax;
        double yMin;
        double yMax;
        double zMin;
        double zMax;
        public double XMin
        {
            get
            {
                return this.xMin;
            }
            set
            {
                this.xMin = value;
            }
        }
        public double XMax
        {
            get
            {
                return this.xMax;
            }
            set
            {
                this.xMax = value;
            }
        }
        public double YMin
        {
            get
            {
                return this.yMin;
            }
            set
            {
                this.yMin = value;
            }
        }
        public double YMax
        {
            get
            {
                return this.yMax;
            }
            set
            {
                this.yMax = value;
            }
        }
        public double ZMin
        {
            get
            {
                return this.zMin;
            }
            set
            {
                this.zMin = value;
            }
        }
        public double ZMax
        {
            get
            {
                return this.zMax;
            }
            set
            {
                this.zMax = value;
            }
        }
    }
}
