using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

sealed class ProjectIdSelection : bwy<LanguageEntry>
{
  public long ProjectID;
}
