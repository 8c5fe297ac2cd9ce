using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

sealed class ProjectNode
{
  public long ID;
  /// <summary>
  /// ParentID may be null, while ID cannot be null and defaults to 0.
  /// </summary>
  public long? ParentID;
  public string Name;
  public bool CanWrite;
  public List<long> RequiredDrawingMetadata;
  public List<long> RequiredModelMetadata;
}
