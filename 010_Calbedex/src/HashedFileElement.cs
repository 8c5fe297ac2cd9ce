/*
 * Serializes a file reference to XML by adding the file's path and a hash of its contents to the
 * element built by the base class. The hash is MD5 over the file bytes followed by fixed padding
 * bytes, so it differs from a plain MD5 of the file.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

internal abstract class HashedFileElement : IElementNode
{
	public string FilePath;

	/// <summary>
	/// Computed once, when the type is initialized, and then shared by every instance.
	/// </summary>
	private static byte[] hashPadding = Encoding.ASCII.GetBytes(StringResolver.ResolveString(194162038));

	protected HashedFileElement(string inSourceFile)
	{
		if (inSourceFile == null)
		{
			throw new System.ArgumentNullException("inSourceFile", "Source file cannot be null.");
		}
		// Also rejects strings made only of whitespace.
		if (string.IsNullOrEmpty(inSourceFile) || string.IsNullOrWhiteSpace(inSourceFile))
		{
			throw new System.ArgumentException("Source file cannot be empty.");
		}
		FilePath = inSourceFile;
	}

	public override XElement ToXml()
	{
		XElement contentItem = base.ToXml();
		contentItem.SetAttributeValue("Path", FilePath);
		// Rehashes the whole file on each call, so a missing or locked file makes ToXml throw from
		// File.OpenRead.
		contentItem.SetAttributeValue(StringResolver.ResolveString(194166648), calculateMD5(FilePath));
		return contentItem;
	}

	private string calculateMD5(string path)
	{
		using (MD5 mD = MD5.Create())
		{
			using (FileStream fileStream = File.OpenRead(path))
			{
				byte[] buffer = new byte[4096];
				int read;
				while ((read = fileStream.Read(buffer, 0, buffer.Length)) > 0)
				{
					mD.TransformBlock(buffer, 0, read, null, 0);
				}
				// Appends the padding as the final block, so the digest covers the file bytes
				// followed by the padding bytes.
				mD.TransformFinalBlock(hashPadding, 0, hashPadding.Length);
				return HashHelper2.BytesToHex(mD.Hash);
			}
		}
	}
}
