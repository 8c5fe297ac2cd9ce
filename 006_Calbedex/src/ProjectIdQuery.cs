using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

sealed class ProjectIdQuery : bwy<bxs>
{
  public long ProjectID;
}
