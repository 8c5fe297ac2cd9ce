using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

internal interface IRangeSetter
{
  void SetRange(long start, long end);
}
