using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class CoordinateRecord
{
  public string  Label;
  public string  Code;
  public double  MinX;
  public double  MinY;
  public double  MaxX;
  public double  MaxY;
  /// <summary>
  /// Offsets and scales are nullable so an absent value can be told apart from an explicit zero.
  /// </summary>
  public double? OffsetX;
  public double? OffsetY;
  public double? OffsetZ;
  public double? ScaleX;
  public double? ScaleY;
}
