/*
 * Computes SHA-256 digests of byte arrays, streams and strings, and returns them as Base64 text,
 * as a URL-style variant of Base64, or as text formatted byte by byte. The fingerprint methods
 * call the plain Base64 methods and then pass the result through AdjustHashString. Every method
 * except ComputeSha256Hex returns null for null input.
 */
using System;
using System.Security.Cryptography;
using System.Text;

internal sealed class HashHelper
{
    /// <summary>
    /// Replaces '+' with '-' and '/' with '_', then deletes every occurrence of the resolved
    /// string, so the two Base64 symbol characters never reach the result.
    /// </summary>
    private static string AdjustHashString(string hash)
    {
        return hash.Replace('+', '-').Replace('/', '_')
            .Replace(StringResolver.ResolveString(194123562), string.Empty);
    }

    public static string ComputeFingerprint(
        byte[] inputAsBytes)
    {
        if (inputAsBytes == null)
            return null;
        return AdjustHashString(ComputeSha256Base64
            (inputAsBytes));
    }

    public static string ComputeStreamFingerprint(
        System.IO.Stream inputAsStream)
    {
        if (inputAsStream == null)
            return null;
        return AdjustHashString(ComputeSha256Base64Stream
            (inputAsStream));
    }

    /// <summary>
    /// ComputeHash reads from the stream's current position to its end; the stream is neither
    /// rewound nor disposed.
    /// </summary>
    public static string ComputeSha256Base64Stream(
        System.IO.Stream inputAsStream)
    {
        if (inputAsStream == null)
            return null;
        SHA256CryptoServiceProvider hashProcessor = new SHA256CryptoServiceProvider();
        return Convert.ToBase64String(hashProcessor.ComputeHash(inputAsStream));
    }

    public static string ComputeSha256Base64(
        byte[] inputAsBytes)
    {
        if (inputAsBytes == null)
            return null;
        SHA256CryptoServiceProvider hashProcessor = new SHA256CryptoServiceProvider();
        return Convert.ToBase64String(hashProcessor.ComputeHash(inputAsBytes));
    }

    public static string ComputeSha256Base64Text(
        string inputAsString)
    {
        if (inputAsString == null)
            return null;
        // Encoding the text as UTF-8 makes a given string always produce the same 44-character
        // Base64 digest.
        return ComputeSha256Base64
            (Encoding.UTF8.GetBytes(inputAsString));
    }

    public static string ComputeSha256Hex(
        string inputAsString)
    {
        // ASCII encoding turns each non-ASCII character into '?' before hashing; null input is not
        // checked, so GetBytes throws.
        Encoding massageConverter = Encoding.ASCII;
        SHA256 hashProcessor;
        using (hashProcessor = SHA256.Create())
        {
            byte[] bytes = massageConverter.GetBytes(inputAsString);
            byte[] hash = hashProcessor.ComputeHash(bytes);
            StringBuilder hashConverter = new StringBuilder();
            // Each of the 32 digest bytes is formatted with the resolved format string and
            // appended in order.
            for (int index = 0; index < hash.Length; ++index)
                hashConverter.Append(hash[index].ToString
                    (StringResolver.ResolveString(194191346)));
            return hashConverter.ToString();
        }
    }
}
