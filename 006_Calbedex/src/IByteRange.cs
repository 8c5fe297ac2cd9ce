using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

interface IByteRange
{
  void CopyRange(long start, long end);
}
