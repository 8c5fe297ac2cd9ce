using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

interface IAccessControl
{
  void Grant(se target, string right);

  void GrantAll(se target, IEnumerable<string> rights);

  bool IsAllowed(string right);
}
