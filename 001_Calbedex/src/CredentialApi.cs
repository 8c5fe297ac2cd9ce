/*
 * Declares P/Invoke signatures for the Windows Credential Manager and CredUI calls, plus the
 * record they marshal. The Unicode W entry points match CharSet.Unicode, and SetLastError lets
 * callers read the failure code after a false return.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

internal static partial class CredentialApi
{
    [DllImport("credui.dll", EntryPoint = "CredUIParseUserNameW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern CredUIReturnCode CredUIParseUserNameW(string userName, StringBuilder user, int userMaxChars, StringBuilder domain, int domainMaxChars);

    [DllImport("Advapi32.dll", EntryPoint = "CredDeleteW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern bool CredDeleteW(string target, CredentialType type, int flags);

    /// <summary>
    /// On success the out pointer refers to a credential block allocated by native code, which must
    /// be released with CredFree once it has been read.
    /// </summary>
    [DllImport("Advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern bool CredReadW(string target, CredentialType type, int reservedFlag, out IntPtr credentialPtr);

    [DllImport("Advapi32.dll", EntryPoint = "CredWriteW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern bool CredWriteW([In] ref CredentialInfo credential, [In] uint flags);

    [DllImport("Advapi32.dll", EntryPoint = "CredFree", SetLastError = true)]
    internal static extern bool CredFree([In] IntPtr credential);

    /// <summary>
    /// Sequential layout mirrors the native field order, so fields must not be reordered. String
    /// and blob fields are raw pointers that callers marshal themselves, and CredentialBlobSize is
    /// given in bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct CredentialInfo
    {
        public uint Flags;
        public CredentialType Type;
        public IntPtr TargetName;
        public IntPtr Comment;
        public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
        public uint CredentialBlobSize;
        public IntPtr CredentialBlob;
        public uint Persist;
        public uint AttributeCount;
        public IntPtr Attributes;
        public IntPtr TargetAlias;
        public IntPtr UserName;
    }
}
