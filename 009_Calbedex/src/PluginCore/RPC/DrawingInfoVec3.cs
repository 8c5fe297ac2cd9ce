/*
 * Holds three double coordinates, X, Y and Z, as mutable properties. Because it is a class,
 * instances are shared by reference, and a component that was never set reads 0.
 */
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
        return this.x;
      }
      set
      {
        this.x = value;
      }
    }

    public double Y
    {
      get
      {
        return this.y;
      }
      set
      {
        this.y = value;
      }
    }

    public double Z
    {
      get
      {
        return this.z;
      }
      set
      {
        this.z = value;
      }
    }
  }
}
