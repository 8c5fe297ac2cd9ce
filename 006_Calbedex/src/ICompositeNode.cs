using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

interface ICompositeNode
{
  string GetKey();

  ICompositeNode Merge(ICompositeNode other);

  bool IsEmpty();
}
