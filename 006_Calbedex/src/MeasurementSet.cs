using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

sealed class MeasurementSet
{
  public string Code;
  public string Label;
  public double MinX;
  public double MinY;
  public double MaxX;
  public double MaxY;
  public double? MinZ;
  public double? MaxZ;
  public double? Tolerance;
  public double? Offset;
  public double? Scale;
}
