using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600300000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
interface INativeAccess
{
  void Bind(FileProperty property, nint value);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  int GetStream([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string name, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IComStream stream);
}
