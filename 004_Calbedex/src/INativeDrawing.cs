using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600030000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeDrawing {
    int Render(nint source, nint target, int flags);
}
