/*
 * P/Invoke declarations for the Windows credential store and user-name parsing, plus the native
 * credential record they exchange. A caller writes a CredentialRecord with CredWriteW, reads one
 * back as a pointer with CredReadW, and must release that pointer with CredFree; CredDeleteW
 * removes an entry by target and type.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;

internal static partial class CredentialManager {
    /// <summary>
    /// Splits a full user name into the user and domain buffers, each limited by its max-chars
    /// argument.
    /// </summary>
    [DllImport("credui.dll", EntryPoint = "CredUIParseUserNameW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern CredUiParseResult CredUIParseUserNameW(string userName, StringBuilder user, int userMaxChars, StringBuilder domain, int domainMaxChars);

    [DllImport("Advapi32.dll", EntryPoint = "CredDeleteW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern bool CredDeleteW(string target, CredentialType type, int flags);

    [DllImport("Advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern bool CredReadW(string target, CredentialType type, int reservedFlag, out IntPtr credentialPtr);

    [DllImport("Advapi32.dll", EntryPoint = "CredWriteW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern bool CredWriteW([In] ref CredentialRecord userCredential, [In] uint flags);

    [DllImport("Advapi32.dll", EntryPoint = "CredFree", SetLastError = true)]
    internal static extern bool CredFree([In] IntPtr credential);

    /// <summary>
    /// The sequential Unicode layout must match the native CREDENTIALW field order exactly;
    /// reordering or retyping any field corrupts every marshalled read and write.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct CredentialRecord {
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
