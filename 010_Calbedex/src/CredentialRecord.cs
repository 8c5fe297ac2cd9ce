/// <summary>
/// Carries a Windows credential between managed code and the native CredentialManager record. One
/// constructor reads the native struct, another builds a generic, session-scoped credential from a
/// NetworkCredential, and ToNative writes the fields into a new native struct. UserName holds the
/// native TargetName and TargetName holds TargetAlias, while DomainUser holds the native UserName.
/// </summary>
internal sealed class CredentialRecord
{
	public uint Type;

	public CredentialManager.CredentialType Persistence;

	public string UserName;

	public string Comment;

	public System.DateTime LastModified;

	public uint PasswordByteLength;

	public string Password;

	public CredentialManager.ContextFlags Scope;

	public uint Reserved;

	public nint Handle;

	public string TargetName;

	public string DomainUser;

	internal CredentialRecord(CredentialManager.CredentialRecord data)
	{
		this.PasswordByteLength = data.CredentialBlobSize;
		if (data.CredentialBlobSize > 2)
		{
			// The blob size is in bytes and UTF-16 uses two bytes per character, so a 10-byte blob
			// gives 5 characters; a blob of 2 bytes or less leaves Password null.
			this.Password = System.Runtime.InteropServices.Marshal.PtrToStringUni(data.CredentialBlob, (int)data.CredentialBlobSize / 2);
		}
		this.DomainUser = System.Runtime.InteropServices.Marshal.PtrToStringUni(data.UserName);
		this.UserName = System.Runtime.InteropServices.Marshal.PtrToStringUni(data.TargetName);
		this.TargetName = System.Runtime.InteropServices.Marshal.PtrToStringUni(data.TargetAlias);
		this.Persistence = data.Type;
		this.Type = data.Flags;
		this.Scope = (CredentialManager.ContextFlags)data.Persist;
		try
		{
			// The FILETIME halves are joined with the high part shifted 32 bits; casting the low
			// part to uint stops a negative int from sign-extending. An out-of-range value leaves
			// LastModified at DateTime.MinValue.
			this.LastModified = System.DateTime.FromFileTime(((long)data.LastWritten.dwHighDateTime << 32) | (uint)data.LastWritten.dwLowDateTime);
		}
		catch (System.ArgumentOutOfRangeException)
		{
		}
	}

	public CredentialRecord(System.Net.NetworkCredential credential)
	{
		this.Password = credential.Password;
		this.DomainUser = string.IsNullOrWhiteSpace(credential.Domain) ? credential.UserName : credential.Domain + StringResolver.ResolveString(194125335) + credential.UserName;
		// Stores the UTF-16 byte count, so "abc" gives 6.
		this.PasswordByteLength = (uint)System.Text.Encoding.Unicode.GetBytes(credential.Password).Length;
		this.Reserved = 0u;
		this.Handle = System.IntPtr.Zero;
		this.Comment = null;
		this.TargetName = null;
		this.Persistence = CredentialManager.CredentialType.Generic;
		this.Scope = CredentialManager.ContextFlags.Session;
	}

	internal CredentialManager.CredentialRecord ToNative()
	{
		CredentialManager.CredentialRecord native = default(CredentialManager.CredentialRecord);
		native.AttributeCount = 0u;
		native.Attributes = System.IntPtr.Zero;
		native.Comment = System.IntPtr.Zero;
		native.TargetAlias = System.IntPtr.Zero;
		native.Type = this.Persistence;
		native.Persist = (uint)this.Scope;
		// These three strings are unmanaged allocations that this method does not free; the caller
		// must release them with Marshal.FreeCoTaskMem.
		native.UserName = System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(this.DomainUser);
		native.TargetName = System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(this.UserName);
		native.CredentialBlob = System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(this.Password);
		native.CredentialBlobSize = this.PasswordByteLength;
		// MinValue is treated as no timestamp, so LastWritten stays zero.
		if (this.LastModified != System.DateTime.MinValue)
		{
			long fileTime = this.LastModified.ToFileTimeUtc();
			native.LastWritten.dwLowDateTime = (int)(fileTime & 0xFFFFFFFFL);
			native.LastWritten.dwHighDateTime = (int)((fileTime >> 32) & 0xFFFFFFFFL);
		}
		return native;
	}
}
