using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

interface IVersionProvider
{
  vs GetVersion();
}
