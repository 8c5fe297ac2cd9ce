using System;
using System.Runtime.InteropServices;

/// <summary>
/// The archive library beside the add-in, loaded for its COM objects: the library is loaded on
/// construction (a missing library throws), and its CreateObject export makes the reader
/// (CreateStore) or writer (CreateSink) of an archive format, by the format's class id.
/// </summary>
internal sealed class ArchiveFactory : IDisposable
{
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate int CreateObjectFunction([In] ref Guid classId, [In] ref Guid interfaceId, [MarshalAs(UnmanagedType.Interface)] out object instance);

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern IntPtr LoadLibrary(string path);

    [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    private static extern IntPtr GetProcAddress(IntPtr module, string name);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool FreeLibrary(IntPtr module);

    private IntPtr library;

    public ArchiveFactory(string libraryPath)
    {
        library = LoadLibrary(libraryPath);
        if (library == IntPtr.Zero)
            throw new Exception(libraryPath);
    }

    public INativeFileStore CreateStore(Guid classId) => (INativeFileStore)Create(classId, typeof(INativeFileStore).GUID);

    public INativeCommandSink CreateSink(Guid classId) => (INativeCommandSink)Create(classId, typeof(INativeCommandSink).GUID);

    private object Create(Guid classId, Guid interfaceId)
    {
        var createObject = (CreateObjectFunction)Marshal.GetDelegateForFunctionPointer(GetProcAddress(library, "CreateObject"), typeof(CreateObjectFunction));
        Marshal.ThrowExceptionForHR(createObject(ref classId, ref interfaceId, out object instance));
        return instance;
    }

    public void Dispose()
    {
        if (library != IntPtr.Zero)
        {
            FreeLibrary(library);
            library = IntPtr.Zero;
        }
    }
}
