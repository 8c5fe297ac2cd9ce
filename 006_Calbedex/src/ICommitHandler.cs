using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

interface ICommitHandler<T, TResult>
{
  void Commit(T item);

  bool CanCommit(T item);

  TResult Initialize();
}
