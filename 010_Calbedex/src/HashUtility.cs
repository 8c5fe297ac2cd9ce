/*
 * Produces MD5 digests as Base64, as URL-safe Base64 and as hex, plus random ids and one combined
 * hash over a set of files. The string, byte-array and stream overloads return null for null input
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

internal static class HashUtility
{
	private static string MakeUrlSafe(string value)
	{
		// Swaps '+' for '-' and '/' for '_', then removes every occurrence of a resolved string.
		return value.Replace('+', '-').Replace('/', '_').Replace(StringResolver.ResolveString(194123562), string.Empty);
	}
	public static string ComputeUrlSafeHash(string value)
	{
		if (value == null)
		{
			return null;
		}
		return MakeUrlSafe(ComputeMd5Base64(value));
	}
	public static string ComputeUrlSafeHash(byte[] data)
	{
		if (data == null)
		{
			return null;
		}
		return MakeUrlSafe(ComputeMd5Base64(data));
	}
	public static string ComputeUrlSafeHash(Stream stream)
	{
		if (stream == null)
		{
			return null;
		}
		return MakeUrlSafe(ComputeMd5Base64(stream));
	}
	public static string ComputeMd5Base64(string value)
	{
		if (value == null)
		{
			return null;
		}
		// Hashes the UTF-16 little-endian bytes, so the result differs from ComputeMd5Hex on the
		// same text.
		return ComputeMd5Base64(Encoding.Unicode.GetBytes(value));
	}
	public static string ComputeMd5Base64(byte[] data)
	{
		if (data == null)
		{
			return null;
		}
		return Convert.ToBase64String(new MD5CryptoServiceProvider().ComputeHash(data));
	}
	public static string ComputeMd5Base64(Stream stream)
	{
		if (stream == null)
		{
			return null;
		}
		return Convert.ToBase64String(new MD5CryptoServiceProvider().ComputeHash(stream));
	}
	public static string ComputeMd5Hex(string value)
	{
		using (MD5 md5 = MD5.Create())
		{
			// Non-ASCII characters become '?' here, and a null value throws instead of returning
			// null.
			byte[] input = Encoding.ASCII.GetBytes(value);
			byte[] hash = md5.ComputeHash(input);
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < hash.Length; i++)
			{
				stringBuilder.Append(hash[i].ToString(StringResolver.ResolveString(194191346)));
			}
			return stringBuilder.ToString();
		}
	}
	public static string CreateRandomId()
	{
		return ComputeUrlSafeHash(Guid.NewGuid().ToByteArray()).Replace(StringResolver.ResolveString(194191354), string.Empty).Replace(StringResolver.ResolveString(194146416), string.Empty);
	}
	public static string ComputeFilesHash(IEnumerable<string> files)
	{
		// Sorting makes any order of the same paths give one hash. Each file adds its lowercased
		// path bytes and then its contents, and the last file's contents go through
		// TransformFinalBlock, which completes the digest.
		files = (from f in files
			orderby f
			select f).ToList();
		MD5 md5 = MD5.Create();
		int count = files.Count();
		int index = 0;
		foreach (string item in files)
		{
			byte[] nameBytes = Encoding.UTF8.GetBytes(item.ToLower());
			md5.TransformBlock(nameBytes, 0, nameBytes.Length, nameBytes, 0);
			byte[] content = File.ReadAllBytes(item);
			if (index == count - 1)
			{
				md5.TransformFinalBlock(content, 0, content.Length);
			}
			else
			{
				md5.TransformBlock(content, 0, content.Length, content, 0);
			}
			index++;
		}
		return Convert.ToBase64String(md5.Hash);
	}
}
