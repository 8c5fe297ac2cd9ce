using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

sealed class GroupedLists<T>
{
  public List<T> Primary;
  public List<T> Secondary;
  public List<T> Tertiary;
}
