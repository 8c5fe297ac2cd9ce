using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

interface ITimestampSource
{
  IIteratorBase GetTimestamp();
}
