using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[Revision(2)]
[Level(0)]
sealed class ViewElement
{
  public amq Origin;
  public amq Extent;
  public long Revision;
  public double Weight;
  public int Level;
  public int Rank;
  public int Depth;
  public TreeNode Material;
  public ViewElement Parent;
  public ViewElement FirstChild;
  public ViewElement NextSibling;
  public ViewElement PreviousSibling;
  public ViewElement LastChild;
  public no Owner;
  public bjd Context;
  internal bool IsHidden;
  internal re Cache;
}
