/*
 * Records ids passed to AssignValue or AssignValues, ignoring the file argument; IsAssigned is
 * true only for ids never added.
 */
using System.Collections.Generic;

internal sealed class LineCollector : IPropertyAssigner
{
  private List<string> idsToIgnore = new List<string>();

  public void AssignValue(FileHandle file, string id)
  {
    idsToIgnore.Add(id);
  }

  public void AssignValues(FileHandle file, IEnumerable<string> ids)
  {
    idsToIgnore.AddRange(ids);
  }

  public bool IsAssigned(string id)
  {
    return !idsToIgnore.Contains(id);
  }
}
