using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

public struct ReportContext
{
  public Action<string, Exception> Logger;
  public bool? Verified;
  public Uri Endpoint;
}
