/*
 * Holds three double components in a mutable reference type; any component never set reads as 0.
 */
namespace Calbedex.Plugins.Core.RPC
{
  public class DrawingInfoVec3
  {
    double x;
    double y;
    double z;

    public double X
    {
      get => x;
      set => x = value;
    }

    public double Y
    {
      get => y;
      set => y = value;
    }

    public double Z
    {
      get => z;
      set => z = value;
    }
  }
}
