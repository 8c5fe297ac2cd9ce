using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

public struct ElementPlacement
{
  public string Type;
  public int Version;
  public bool Enabled;
  public List<List<double>> Box;
  public List<double> Rotation;
}
