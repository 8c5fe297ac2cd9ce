using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// COM vtable slots follow declaration order after IUnknown, so reordering or inserting methods
/// breaks calls.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000000050000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
interface INativeHandle
{
  void Map(ulong value);

  void Unmap([System.Runtime.InteropServices.In] ref ulong value);
}
