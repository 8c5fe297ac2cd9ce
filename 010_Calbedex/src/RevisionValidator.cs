using System;

/// <summary>
/// Validates revision names.
/// </summary>
internal sealed class RevisionValidator
{
    /// <summary>
    /// Determines whether the value is a valid revision name.
    /// </summary>
    /// <param name="revision">The revision name.</param>
    /// <returns><c>true</c> if the name is valid.</returns>
    public static bool IsValidRevision(string revision)
    {
        // Null, empty and whitespace-only names are rejected before any index work.
        if (string.IsNullOrWhiteSpace(revision))
        {
            return false;
        }

        // Leading and trailing spaces are ignored, so the 5 to 12 length limit applies to the
        // trimmed text.
        string trimmed = revision.Trim();
        int length = trimmed.Length;
        if (length < 5 || length > 12 || !trimmed.Contains(StringResolver.ResolveString(194200907)) || !trimmed.Contains(StringResolver.ResolveString(194123022)))
        {
            return false;
        }

        // Only the last '~' and last '.' are used. For "ABCD~12.txt" the tilde is at 4 and the dot
        // at 7, giving a 3-character extension and digits "12".
        int tildeIndex = trimmed.LastIndexOf('~');
        int dotIndex = trimmed.LastIndexOf('.');
        int extensionLength = length - dotIndex - 1;
        // The tilde must come before the dot with at least one character between, at index 1 to 6;
        // the dot at index 8 or less; the extension 1 to 3 characters.
        if (tildeIndex >= dotIndex || Math.Abs(tildeIndex - dotIndex) < 2 || tildeIndex < 1 || tildeIndex > 6 || dotIndex > 8 || extensionLength < 1 || extensionLength > 3)
        {
            return false;
        }

        // Every character between the tilde and the dot must be a digit; char.IsDigit also accepts
        // non-ASCII Unicode digits.
        foreach (char character in trimmed.Substring(tildeIndex + 1, dotIndex - tildeIndex - 1).ToCharArray())
        {
            if (!char.IsDigit(character))
            {
                return false;
            }
        }

        return true;
    }
}
