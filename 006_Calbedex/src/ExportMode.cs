using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

public enum ExportMode
{
  RoomExport = 1,
}
