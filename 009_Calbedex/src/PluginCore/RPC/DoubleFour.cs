/*
 * Four doubles X, Y, Z and W, each starting at 0.0 when unset.
 */
namespace PluginCore.RPC
{
    public class DoubleFour
    {
        #region Get|Set
        public double X { get; set; } 
        public double Y { get; set; } 
        public double Z { get; set; } 
        public double W { get; set; }
        #endregion
    }
}
