using System;
using System.Collections.Generic;
using System.IO;

internal interface ICommitter<TValue, TResult>
{
    void Commit(TValue value);
    bool CanCommit(TValue value);
    TResult Initialize();
}
