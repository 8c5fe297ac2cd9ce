/*
 * Owns a native credential pointer. GetCredential copies the structure it points to into a managed
 * CredentialRecord, and ReleaseHandle frees it with CredFree.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

internal sealed class SafeTokenHandle : CriticalHandleZeroOrMinusOneIsInvalid
{
	internal SafeTokenHandle(IntPtr handle)
	{
		SetHandle(handle);
	}

	internal CredentialRecord GetCredential()
	{
		// Zero and -1 count as invalid, including after release.
		if (IsInvalid)
			throw new InvalidOperationException(StringResolver.ResolveString(194118146));

		var record = (CredentialManager.CredentialRecord)Marshal.PtrToStructure(handle, typeof(CredentialManager.CredentialRecord));
		return new CredentialRecord(record);
	}

	protected override bool ReleaseHandle()
	{
		if (!IsInvalid)
		{
			CredentialManager.CredFree(handle);
			// Marking the handle invalid keeps a second release from freeing it again.
			SetHandleAsInvalid();
			return true;
		}
		return false;
	}
}
