using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

public sealed class ScaledItem
{
  public double Scale;
  public DoubleVector3 Size;
}
