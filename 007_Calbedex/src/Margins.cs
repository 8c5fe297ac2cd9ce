using System;
using System.Collections.Generic;

internal struct Margins
{
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
}
