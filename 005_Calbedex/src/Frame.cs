/// <summary>
///    位置(Top,Left)および矩形の幅と高さを表す値の型
/// </summary>
internal struct Frame
{
    /// <summary>
    ///     左上角を(0,0)として、左上角からの座標((X,Y)ではなく(Top,Left))および矩形の大きさ。
    /// </summary>
    /// <param name="left">左上角を(0,0)として、左上角から右（X座標）に移動した量</param>
    /// <param name="top">左上角を(0,0)として、左上角から下（Y座標）に移動した量</param>
    /// <param name="width">左と右の距離</param>
    /// <param name="height">上と下の距離</param>
    public Frame(int left, int top, int width, int height) : this()
    {
        // The ': this()' call zero-fills all four backing fields first. A struct constructor needs
        // that before it may call instance methods such as SetWidth.
        this.Top = top;
        this.Left = left;
        // Width and height are stored as given with no range check, so negative or zero sizes are
        // kept.
        SetWidth(width);
        SetHeight(height);
    }

    /// <summary>
    ///     左上角を(0,0)として、左上角から下（Y座標）に移動した量
    /// </summary>
    public int Top
    {
        get
        {
            return topValue;
        }
        set
        {
            this.topValue = value;
        }
    }

    private int topValue;

    /// <summary>
    ///     左上角を(0,0)として、左上角から右（X座標）に移動した量
    /// </summary>
    public int Left
    {
        get
        {
            return leftValue;
        }
        set
        {
            this.leftValue = value;
        }
    }

    private int leftValue;

    /// <summary>
    ///     左と右の距離
    /// </summary>
    public int GetWidth()
    {
        return widthValue;
    }

    public void SetWidth(int value)
    {
        // A default(Frame) has Top, Left, width and height all zero.
        widthValue = value;
    }

    private int widthValue;

    /// <summary>
    ///     上と下の距離
    /// </summary>
    public int GetHeight()
    {
        return heightValue;
    }

    public void SetHeight(int value)
    {
        heightValue = value;
    }

    private int heightValue;

    public override string ToString()
    {
        // Arguments go to the format string as Left, Top, height, then width, and placeholders
        // index into that order. For example, Frame(10, 20, 300, 400) supplies 10, 20, 400, 300.
        return string.Format(ResourceStringCache.GetString(-1250841577), this.Left, this.Top, GetHeight(), GetWidth());
    }
}
