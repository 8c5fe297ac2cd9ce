using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

sealed class NameEntry
{
  public string Key;
  public string Value;
}
