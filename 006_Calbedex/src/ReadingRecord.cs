using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

sealed class ReadingRecord
{
  public string Code;
  public List<string> Tags;
  public double? Minimum;
  public double? Maximum;
  public double? Average;
  public double? Deviation;
}
