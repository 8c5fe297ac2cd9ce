using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

static partial class NativeCredentials
{
  [System.Runtime.InteropServices.DllImport("credui.dll", EntryPoint = "CredUIParseUserNameW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
  internal static extern NativeCredentials.ahv CredUIParseUserNameW(string userName, System.Text.StringBuilder user, int userMaxChars, System.Text.StringBuilder domain, int domainMaxChars);

  [System.Runtime.InteropServices.DllImport("Advapi32.dll", EntryPoint = "CredDeleteW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
  internal static extern bool CredDeleteW(string target, NativeCredentials.ahw type, int flags);

  [System.Runtime.InteropServices.DllImport("Advapi32.dll", EntryPoint = "CredReadW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
  internal static extern bool CredReadW(string target, NativeCredentials.ahw type, int reservedFlag, out nint credentialPtr);

  [System.Runtime.InteropServices.DllImport("Advapi32.dll", EntryPoint = "CredWriteW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
  internal static extern bool CredWriteW([System.Runtime.InteropServices.In] ref NativeCredentials.NativeCredential credential, [System.Runtime.InteropServices.In] uint flags);

  [System.Runtime.InteropServices.DllImport("Advapi32.dll", EntryPoint = "CredFree", SetLastError = true)]
  internal static extern bool CredFree([System.Runtime.InteropServices.In] nint buffer);

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
  internal struct NativeCredential
  {
    public uint Flags;
    public NativeCredentials.ahw Type;
    public nint TargetName;
    public nint Comment;
    public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
    public uint CredentialBlobSize;
    public nint CredentialBlob;
    public uint Persist;
    public uint AttributeCount;
    public nint Attributes;
    public nint TargetAlias;
    public nint UserName;
  }
}
