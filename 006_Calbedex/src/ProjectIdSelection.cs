using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

sealed class ProjectIdSelection : RequestBase<LanguageEntry>
{
  public long ProjectID;
}
