/*
 * Same shape as DoubleFour without W: three independent doubles that start at 0. There is no
 * validation, so NaN and infinities are kept as set.
 */
namespace PluginCore.RPC
{
    /// <summary>
    /// As a class, copies of a variable share one instance.
    /// </summary>
    public class DoubleThree
    {
        private double _x;
        private double _y;
        private double _z;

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

        public double Z
        {
            get
            {
                return this._z;
            }
            set
            {
                this._z = value;
            }
        }

        #endregion
    }
}
