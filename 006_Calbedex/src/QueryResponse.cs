using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

sealed class QueryResponse : bmr
{
  public ath ResponseEnum;
}
