using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

public interface IModelFileInfo : cba
{
  string GetTitle();

  DateTime? GetUpdatedDate();

  KeyValueStringString GetProperty();
}
