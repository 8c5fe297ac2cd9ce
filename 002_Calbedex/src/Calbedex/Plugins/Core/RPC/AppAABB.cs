/*
 * Holds a lower and upper bound for each of three axes as six doubles, each read and written
 * through a plain property with no other behaviour.
 */
namespace Calbedex.Plugins.Core.RPC;

public class AppAABB
{
    /// <summary>
    /// Every bound starts at 0, and no setter checks order, so XMin = 5 with XMax = 2 is stored
    /// exactly as given.
    /// </summary>
    private double _xMin;
    private double _xMax;
    private double _yMin;
    private double _yMax;
    private double _zMin;
    private double _zMax;

    public double XMin
    {
        get
        {
            var r = _xMin;
            return r;
        }
        set => _xMin = value;
    }

    public double XMax
    {
        get
        {
            var r = _xMax;
            return r;
        }
        set => _xMax = value;
    }

    public double YMin
    {
        get
        {
            var r = _yMin;
            return r;
        }
        set => _yMin = value;
    }

    public double YMax
    {
        get
        {
            var r = _yMax;
            return r;
        }
        set => _yMax = value;
    }

    public double ZMin
    {
        get
        {
            var r = _zMin;
            return r;
        }
        set => _zMin = value;
    }

    public double ZMax
    {
        get
        {
            var r = _zMax;
            return r;
        }
        set => _zMax = value;
    }
}
