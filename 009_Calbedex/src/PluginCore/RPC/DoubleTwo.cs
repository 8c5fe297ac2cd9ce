/*
 * Two doubles X and Y, each 0.0 until set.
 */
namespace PluginCore.RPC
{
    public class DoubleTwo
    {
        #region Get|Set
        public double X { get; set; } 
        public double Y { get; set; }
        #endregion
    }
}
