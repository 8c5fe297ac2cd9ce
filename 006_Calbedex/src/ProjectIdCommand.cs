using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

sealed class ProjectIdCommand : RequestBase<FolderTree>
{
  public long ProjectID;
}
