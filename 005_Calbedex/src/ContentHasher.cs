/*
 * Hashes bytes, streams or strings with SHA-256 and returns the digest as Base64, as a URL-safe
 * Base64 variant, or as a string built byte by byte with a cached format. The URL-safe methods
 * call the matching Sha256Base64 overload and pass the result through ToUrlSafe. Every method
 * except ComputeHexHash returns null for null input.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

internal sealed class ContentHasher
{
    /// <summary>
    /// Maps Base64 to the URL-safe alphabet and drops padding. A 32-byte SHA-256 digest encodes to
    /// 44 characters ending in one '=', so the result has 43.
    /// </summary>
    private static string ToUrlSafe(string value)
    {
        return value.Replace('+', '-').Replace('/', '_').Replace("=", string.Empty);
    }

    public static string ComputeHashString(byte[] value)
    {
        if (value == null)
        {
            return null;
        }

        return ToUrlSafe(Sha256Base64(value));
    }

    public static string ComputeHashString(Stream value)
    {
        if (value == null)
        {
            return null;
        }

        return ToUrlSafe(Sha256Base64(value));
    }

    public static string Sha256Base64(Stream value)
    {
        if (value == null)
        {
            return null;
        }

        // ComputeHash reads the stream from its current position to the end, so the caller must
        // position it first and finds it at the end afterwards.
        var cryptoProvider = new SHA256CryptoServiceProvider();
        return Convert.ToBase64String(cryptoProvider.ComputeHash(value));
    }

    public static string Sha256Base64(byte[] value)
    {
        if (value == null)
        {
            return null;
        }

        var cryptoProvider = new SHA256CryptoServiceProvider();
        return Convert.ToBase64String(cryptoProvider.ComputeHash(value));
    }

    public static string Sha256Base64(string value)
    {
        if (value == null)
        {
            return null;
        }

        // Strings are hashed as UTF-8 here, but ComputeHexHash uses ASCII, which turns non-ASCII
        // characters into '?', so such text hashes differently in the two methods.
        return Sha256Base64(Encoding.UTF8.GetBytes(value));
    }

    public static string ComputeHexHash(string value)
    {
        byte[] hashBytes, dataBytes;
        using (var sha256 = SHA256.Create())
        {
            // A null value is not returned as null here: GetBytes throws ArgumentNullException.
            dataBytes = Encoding.ASCII.GetBytes(value);
            hashBytes = sha256.ComputeHash(dataBytes);
            var sBuilder = new StringBuilder();
            for (var i = 0; i < hashBytes.Length; i++)
            {
                // Each of the 32 digest bytes is formatted with the same cached format string and
                // appended in order.
                sBuilder.Append(hashBytes[i].ToString(ResourceStringCache.GetString(-1250908892)));
            }

            return sBuilder.ToString();
        }
    }
}
