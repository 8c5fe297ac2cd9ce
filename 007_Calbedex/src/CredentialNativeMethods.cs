internal static partial class CredentialNativeMethods
{
    /// <summary>
    /// Splits a full user name into user and domain parts written into the two StringBuilders. Each
    /// builder's capacity must be at least the max-character count passed beside it. The outcome
    /// comes back as a ParseResult code, not a bool.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("credui.dll", EntryPoint = "CredUIParseUserNameW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
    internal static extern CredentialNativeMethods.ParseResult CredUIParseUserNameW(string userName, System.Text.StringBuilder user, int userMaxChars, System.Text.StringBuilder domain, int domainMaxChars);

    /// <summary>
    /// Deletes the stored credential for this target and type. Because SetLastError is set, a false
    /// result can be explained with Marshal.GetLastWin32Error.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Advapi32.dll", EntryPoint = "CredDeleteW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
    internal static extern bool CredDeleteW(string target, CredentialNativeMethods.CredentialType type, int flags);

    /// <summary>
    /// On success, credentialPtr points to an unmanaged NativeCredential owned by the system, and
    /// it must be released with CredFree after reading.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Advapi32.dll", EntryPoint = "CredReadW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
    internal static extern bool CredReadW(string target, CredentialNativeMethods.CredentialType type, int reservedFlag, out nint credentialPtr);

    /// <summary>
    /// Every pointer field in the struct must reference unmanaged memory that stays valid for the
    /// whole call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Advapi32.dll", EntryPoint = "CredWriteW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
    internal static extern bool CredWriteW([System.Runtime.InteropServices.In] ref CredentialNativeMethods.NativeCredential userCredential, [System.Runtime.InteropServices.In] uint flags);

    /// <summary>
    /// Releases a buffer returned by CredReadW; the pointer must not be used afterwards.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Advapi32.dll", EntryPoint = "CredFree", SetLastError = true)]
    internal static extern bool CredFree([System.Runtime.InteropServices.In] nint buffer);

    /// <summary>
    /// Sequential layout mirrors the native credential structure field by field, so the fields must
    /// not be reordered, removed or resized.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
    internal struct NativeCredential
    {
        public uint Flags;

        public CredentialNativeMethods.CredentialType Type;

        public nint TargetName;

        public nint Comment;

        public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;

        public uint CredentialBlobSize;

        /// <summary>
        /// Points to CredentialBlobSize bytes of secret data; that size counts bytes, not
        /// characters.
        /// </summary>
        public nint CredentialBlob;

        public uint Persist;

        public uint AttributeCount;

        public nint Attributes;

        public nint TargetAlias;

        public nint UserName;
    }
}
