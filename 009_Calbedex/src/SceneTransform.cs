using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Box is a list of coordinate lists, one inner list per corner or axis; Version lets readers
/// reject layouts they don't understand.
/// </summary>
public struct SceneTransform
{
  public string             Type;
  public int                Version;
  public bool               Enabled;
  public List<List<double>> Box;
  public List<double>       Rotation;
}
