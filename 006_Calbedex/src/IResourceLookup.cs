using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

public interface IResourceLookup
{
  btt Translate(List<ajc> items);

  aj Lookup(List<long> ids);
}
