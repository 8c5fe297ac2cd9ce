using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

struct RectangleInt
{
  public int Left;
  public int Top;
  public int Right;
  public int Bottom;
}
