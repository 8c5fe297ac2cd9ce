using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

interface IValueSource
{
  string GetLabel();

  /// <summary>
  /// The return type is nullable, so callers must handle a missing kind.
  /// </summary>
  BuildingBaseId? GetKind();

  void Reset();

  void SetScale(double scale);

  bool IsEnabled();
}
