using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

interface ITextValue
{
  string GetValue();

  void SetValue(string value);
}
