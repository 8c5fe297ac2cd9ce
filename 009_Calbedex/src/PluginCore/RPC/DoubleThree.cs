/*
 * Three doubles X, Y and Z, each 0.0 until set.
 */
namespace PluginCore.RPC
{
    public class DoubleThree
    {
        #region Get|Set
        public double X { get; set; } 
        public double Y { get; set; } 
        public double Z { get; set; }
        #endregion
    }
}
