/*
 * Produces MD5 digests as Base64, as URL-adjusted Base64 or as per-byte formatted text, for
 * strings, byte arrays, streams, random GUID tokens and ordered sets of files. The ToSafeHash
 * overloads hash through ComputeHash and then pass the result through ToUrlSafe. Null input
 * returns null instead of a hash.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

#nullable enable
internal static class HashUtil
{
    /// <summary>
    /// Replaces '+' with '-' and '/' with '_', then removes every occurrence of a resolved string.
    /// </summary>
    private static string ToUrlSafe(string s) => s.Replace('+', '-').Replace('/', '_').Replace(StringResolver.ResolveString(1081582524), string.Empty);

    public static string? ToSafeHash(string inputString) => inputString == null ? (string) null : HashUtil.ToUrlSafe(HashUtil.ComputeHash(inputString));

    public static string? ToSafeHash(byte[] bytes) => bytes == null ? (string) null : HashUtil.ToUrlSafe(HashUtil.ComputeHash(bytes));

    public static string? ToSafeHash(Stream stream) => stream == null ? (string) null : HashUtil.ToUrlSafe(HashUtil.ComputeHash(stream));

    /// <summary>
    /// Text is encoded as UTF-16 here, so the same string hashes differently than in
    /// ComputeHexHash, which encodes it as ASCII.
    /// </summary>
    public static string? ComputeHash(string inputString) => inputString == null ? (string) null : HashUtil.ComputeHash(Encoding.Unicode.GetBytes(inputString));

    public static string? ComputeHash(byte[] bytes)
    {
        if (bytes == null)
            return (string) null;
        return Convert.ToBase64String(new MD5CryptoServiceProvider().ComputeHash(bytes));
    }

    public static string? ComputeHash(Stream stream)
    {
        if (stream == null)
            return (string) null;
        return Convert.ToBase64String(new MD5CryptoServiceProvider().ComputeHash(stream));
    }

    public static string ComputeHexHash(string str)
    {
        using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
        {
            byte[] buffer = Encoding.ASCII.GetBytes(str);
            byte[] hash = md5.ComputeHash(buffer);
            StringBuilder stringBuilder = new StringBuilder();
            for (int index = 0; index < hash.Length; ++index)
                stringBuilder.Append(hash[index].ToString(StringResolver.ResolveString(1081518948)));
            return stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Hashes the 16 bytes of a fresh GUID, then strips two resolved strings from the URL-adjusted
    /// result.
    /// </summary>
    public static string CreateRandomToken() => HashUtil.ToSafeHash(Guid.NewGuid().ToByteArray()).Replace(StringResolver.ResolveString(1081518956), string.Empty).Replace(StringResolver.ResolveString(1081591014), string.Empty);

    /// <summary>
    /// Paths are sorted first, so the result does not depend on enumeration order. Each file adds
    /// its lower-cased path in UTF-8 and then its contents. Only the last file's contents go
    /// through TransformFinalBlock, which finalizes the digest.
    /// </summary>
    public static string ComputeFilesHash(IEnumerable<string> files)
    {
        List<string> orderedFiles = files.OrderBy(file => file).ToList();
        System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
        int count = orderedFiles.Count;
        int index = 0;
        foreach (string file in orderedFiles)
        {
            byte[] nameBytes = Encoding.UTF8.GetBytes(file.ToLower());
            md5.TransformBlock(nameBytes, 0, nameBytes.Length, nameBytes, 0);
            byte[] content = File.ReadAllBytes(file);
            if (index == count - 1)
                md5.TransformFinalBlock(content, 0, content.Length);
            else
                md5.TransformBlock(content, 0, content.Length, content, 0);
            ++index;
        }
        return Convert.ToBase64String(md5.Hash);
    }
}
