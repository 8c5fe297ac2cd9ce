/*
 * Declares P/Invoke bindings to the Windows Credential Manager functions and the credential UI
 * user-name parser, plus the CREDENTIALW-shaped struct they exchange. Every entry point sets the
 * last Win32 error, so a false result can be explained with Marshal.GetLastWin32Error.
 * WriteCredential takes the struct by reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

internal static partial class CredentialApi
{
    /// <summary>
    /// The caller allocates both StringBuilders and passes their capacities in characters.
    /// </summary>
    [DllImport("credui.dll", EntryPoint = "CredUIParseUserNameW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern byz ParseUserName(string userName, StringBuilder user, int userMaxChars, StringBuilder domain, int domainMaxChars);

    [DllImport("Advapi32.dll", EntryPoint = "CredDeleteW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern bool DeleteCredential(string target, byx type, int flags);

    /// <summary>
    /// On success the out pointer refers to a native buffer that must be released with
    /// FreeCredential.
    /// </summary>
    [DllImport("Advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern bool ReadCredential(string target, byx type, int flags, out IntPtr credential);

    [DllImport("Advapi32.dll", EntryPoint = "CredWriteW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern bool WriteCredential([In] ref CredentialInfo credential, [In] uint flags);

    [DllImport("Advapi32.dll", EntryPoint = "CredFree", SetLastError = true)]
    internal static extern bool FreeCredential([In] IntPtr buffer);

    /// <summary>
    /// Marshalled sequentially, so field order must match the native CREDENTIALW layout exactly.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct CredentialInfo
    {
        public uint Flags;
        public byx Type;
        public IntPtr TargetName;
        public IntPtr Comment;
        public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
        /// <summary>
        /// Counts bytes in the buffer that CredentialBlob points to.
        /// </summary>
        public uint CredentialBlobSize;
        public IntPtr CredentialBlob;
        public uint Persist;
        public uint AttributeCount;
        public IntPtr Attributes;
        public IntPtr TargetAlias;
        public IntPtr UserName;
    }
}
