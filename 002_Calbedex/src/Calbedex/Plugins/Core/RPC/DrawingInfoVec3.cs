/*
 * Holds three doubles, X, Y and Z, each starting at 0 and read or written through a plain
 * property; because this is a class, every holder of one reference sees the same values.
 */
namespace Calbedex.Plugins.Core.RPC;

public class DrawingInfoVec3
{
    private double _x;
    private double _y;
    private double _z;

    public double X
    {
        get
        {
            var r = _x;
            return r;
        }
        set => _x = value;
    }

    public double Y
    {
        get
        {
            var r = _y;
            return r;
        }
        set => _y = value;
    }

    public double Z
    {
        get
        {
            var r = _z;
            return r;
        }
        set => _z = value;
    }
}
