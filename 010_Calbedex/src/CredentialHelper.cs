using System;
using System.Net;
using System.Runtime.InteropServices;

public static class CredentialHelper
{
    public enum LogonType : uint
    {
        Generic = 0x00000001,
        Windows = 0x00000002,
        CertificateBased = 0x00000003,
    }

    /// <summary>
    /// Win32 ERROR_NOT_FOUND: no credential exists under the target name.
    /// </summary>
    private const int ErrorNotFound = 1168;

    /// <summary>
    /// Deletes a user's credential from the credential set.
    /// </summary>
    /// <param name="target">
    /// The name of the credential to delete.
    /// </param>
    /// <returns><c>true</c> if successful, throws otherwise.</returns>
    public static bool CheckAccess(string target)
    {
        if (!CredentialManager.CredDeleteW(target, CredentialManager.CredentialType.Generic, 0))
        {
            // The last Win32 error must be read right after the failing native call, before any
            // other call can overwrite it.
            int errorCode = Marshal.GetLastWin32Error();
            throw new System.ComponentModel.Win32Exception(errorCode,
                string.Format(StringResolver.ResolveString(194118306),
                errorCode, target));
        }

        return true;
    }

    public static NetworkCredential? GetCredential(string target, LogonType type)
    {
        nint buffer;

        if (!CredentialManager.CredReadW(target, (CredentialManager.CredentialType)type, 0, out buffer))
        {
            int errorCode = Marshal.GetLastWin32Error();
            // A missing credential is an expected case and gives null, not an exception.
            if (errorCode == ErrorNotFound)
            {
                return null;
            }

            throw new System.ComponentModel.Win32Exception(errorCode,
               string.Format(StringResolver.ResolveString(194118338),
               errorCode, target, type));
        }

        // The handle frees the native buffer when disposed, including when conversion throws. Any
        // conversion failure also gives null, so callers cannot tell it apart from a missing
        // credential.
        try
        {
            using var handle = new SafeTokenHandle(buffer);
            return CredentialConverter.ToNetworkCredential(handle.GetCredential());
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Writes a credential to the user's credential set.
    /// </summary>
    /// <param name="target">
    /// The name of the credential to write.
    /// </param>
    /// <returns><c>true</c> if successful, throws otherwise.</returns>
    public static bool Impersonate(string target, NetworkCredential credential)
    {
        // The target name is stored in UserName, and the Enterprise scope is applied to the
        // record.
        var cred = new CredentialRecord(credential)
        {
            UserName = target,
            Scope = CredentialManager.ContextFlags.Enterprise,
        };

        CredentialManager.CredentialRecord nativeCredential = cred.ToNative();
        try
        {
            // Returns true only on success; every failure throws with the Win32 error code.
            if (CredentialManager.CredWriteW(ref nativeCredential, 0u)) return true;
            int errorCode = Marshal.GetLastWin32Error();
            throw new System.ComponentModel.Win32Exception(errorCode,
                string.Format(StringResolver.ResolveString(194118422),
                errorCode, target));
        }
        finally
        {
            // The three strings ToNative allocated are freed whether the write succeeds or throws.
            Marshal.FreeCoTaskMem(nativeCredential.UserName);
            Marshal.FreeCoTaskMem(nativeCredential.TargetName);
            Marshal.FreeCoTaskMem(nativeCredential.CredentialBlob);
        }
    }
}
