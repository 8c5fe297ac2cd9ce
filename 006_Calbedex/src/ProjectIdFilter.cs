using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

sealed class ProjectIdFilter : bwy<ProjectContainer>
{
  public long ProjectID;
}
