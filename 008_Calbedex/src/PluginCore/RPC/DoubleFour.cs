/*
 * Holds four doubles, X, Y, Z and W, as independent settable values with no arithmetic or checks.
 * A new instance is all zeros, and each setter accepts any double, including NaN and infinities.
 */
namespace PluginCore.RPC
{
    /// <summary>
    /// A class, not a struct, so assigning an instance copies the reference and every holder sees
    /// the others' changes.
    /// </summary>
    public class DoubleFour
    {
        private double _x;
        private double _y;
        private double _z;
        private double _w;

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

        public double W
        {
            get
            {
                return this._w;
            }
            set
            {
                this._w = value;
            }
        }
        #endregion
    }
}
