/*
 * Two independent doubles, X and Y, both 0 on a new instance; as a class, every holder of a
 * reference sees the same values.
 */
namespace PluginCore.RPC
{
    public class DoubleTwo
    {
        private double _x;
        private double _y;

        #region Public Properties

        public double X
        {
            get
            {
                return this._x;
            }
            set
            {
                this._x = value;
            }
        }

        public double Y
        {
            get
            {
                return this._y;
            }
            set
            {
                this._y = value;
            }
        }

        #endregion
    }
}
