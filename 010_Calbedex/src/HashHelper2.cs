/*
 * Produces salted MD5 digests as Base64 text with the '=' padding removed, plus a lowercase hex
 * formatter. The byte-salt overload puts the salt before the input and hashes with a shared MD5
 * instance. The string-salt overload puts the input first and hashes through
 * HashUtility.ComputeMd5Base64. HashIfMarked hashes only inputs that contain '=', using the byte
 * salt or else the string salt's UTF-8 bytes.
 */
using System;
using System.Security.Cryptography;
using System.Text;

static class HashHelper2
{
    public static string ComputeSaltedHash(string txtInput, byte[] arraySavedDatabaseSalt)
    {
        // Without a byte salt, the input comes back unhashed.
        if (null == arraySavedDatabaseSalt)
            return txtInput;
        byte[] inputBytes = Encoding.UTF8.GetBytes(txtInput);
        byte[] saltedInput = new byte[arraySavedDatabaseSalt.Length + inputBytes.Length];
        arraySavedDatabaseSalt.CopyTo(saltedInput, 0);
        inputBytes.CopyTo(saltedInput, arraySavedDatabaseSalt.Length);
        // A 16-byte digest is 24 Base64 characters ending in "==", so the trimmed result has 22
        // characters.
        return Convert.ToBase64String(Md5.ComputeHash(saltedInput)).TrimEnd('=');
    }

    public static string ComputeSaltedHash(string txtInput, string txtSavedDatabaseSalt)
    {
        byte[] inputBytes = Encoding.UTF8.GetBytes(txtInput);
        byte[] saltBytes = Encoding.UTF8.GetBytes(txtSavedDatabaseSalt);
        byte[] combinedBytes = new byte[inputBytes.Length + saltBytes.Length];
        // The order is the reverse of the byte overload, so the two overloads give different
        // digests for the same text and salt.
        inputBytes.CopyTo(combinedBytes, 0);
        saltBytes.CopyTo(combinedBytes, inputBytes.Length);
        return HashUtility.ComputeMd5Base64(combinedBytes).TrimEnd('=');
    }

    public static string HashIfMarked(string txtInput, string txtSavedDatabaseSalt, byte[] arraySavedDatabaseSalt)
    {
        // The byte salt takes priority; the string salt is encoded only when the byte salt is
        // null.
        if (null == arraySavedDatabaseSalt)
            arraySavedDatabaseSalt = Encoding.UTF8.GetBytes(txtSavedDatabaseSalt);

        if (!txtInput.Contains("="))
            return txtInput;

        return ComputeSaltedHash(txtInput, arraySavedDatabaseSalt);
    }

    public static string BytesToHex(byte[] bytes)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < bytes.Length; i++)
            sb.Append(bytes[i].ToString("x2"));
        return sb.ToString();
    }

    private static MD5 Md5 = MD5.Create();

}
