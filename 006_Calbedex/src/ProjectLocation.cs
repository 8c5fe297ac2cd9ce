using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

sealed class ProjectLocation
{
  public string Server;
  public string Database;
  public string Schema;
}
