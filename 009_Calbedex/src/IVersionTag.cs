using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

/// <summary>
/// Equality is part of the contract, so two tags with the same parts must compare equal.
/// </summary>
internal interface IVersionTag : IEquatable<IVersionTag>
{
  string GetTag();

  IReadOnlyList<string> GetParts();

  /// <summary>
  /// GetNext and GetPrevious give neighbouring tags; check IsValid before relying on the result.
  /// </summary>
  IVersionTag GetNext();

  IVersionTag GetPrevious();

  bool IsValid();
}
