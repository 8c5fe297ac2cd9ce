using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

interface IPathSegment : IEquatable<IPathSegment>
{
  string GetText();

  IReadOnlyList<string> GetParts();

  IPathSegment GetParent();

  IPathSegment Combine();

  bool IsRoot();
}
