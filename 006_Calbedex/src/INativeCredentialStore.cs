using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600600000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
interface INativeCredentialStore
{
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  int Open(IComStream stream, [System.Runtime.InteropServices.In] ref ulong position, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] INativeResource resource);

  void Flush();

  uint GetCount();

  void Store(uint index, FileProperty property, ref FileInfoBuffer info);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  int Enumerate(uint[] indices, uint count, int mode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] INativeItemList items);

  void Remove(uint index, ref FileInfoBuffer info);

  uint GetVersion();

  void Describe(uint index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name, out FileProperty property, out ushort type);

  uint GetFlags();

  void SetProperty(uint index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, ref uint property, ref ushort type);
}
