using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

sealed class ProjectGroup
{
  public string Label;
  public List<buu> Children;
  public bool IsExpanded;
  public bool IsSelected;
  public buu Owner;
  public string Tag;
}
