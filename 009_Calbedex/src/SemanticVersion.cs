using System;

/// <summary>
/// Version made of two dot separated parts that can be compared
/// </summary>
internal sealed class SemanticVersion : IComparable
{
    /// <summary>
    /// Text as given, returned unchanged by ToString and GetSource.
    /// </summary>
    private string source;

    private int number;

    public SemanticVersion(string version)
    {
        try
        {
            string[] parts = version.Split('.');
            if (parts.Length != 2)
            {
                throw new ArgumentException();
            }

            // Parts are concatenated as text before parsing, so "1.10" becomes 110 and "2.0"
            // becomes 20, making 1.10 greater than 2.0.
            number = int.Parse(parts[0] + parts[1]);
            source = version;
        }
        catch
        {
            throw new ArgumentException(version + StringTable.Get(319383271));
        }
    }

    public static bool operator <(SemanticVersion left, SemanticVersion right)
    {
        return left.number < right.number;
    }

    public static bool operator >(SemanticVersion left, SemanticVersion right)
    {
        return left.number > right.number;
    }

    public static bool operator <=(SemanticVersion left, SemanticVersion right)
    {
        return left.number <= right.number;
    }

    public static bool operator >=(SemanticVersion left, SemanticVersion right)
    {
        return left.number >= right.number;
    }

    public string GetSource()
    {
        return source;
    }

    public int CompareTo(object obj)
    {
        SemanticVersion other = obj as SemanticVersion;
        // Other types and null become null here and throw a NullReferenceException.
        return number.CompareTo(other.number);
    }

    /// <summary>
    /// Lets string literals be compared directly; invalid text throws during the conversion.
    /// </summary>
    public static implicit operator SemanticVersion(string version)
    {
        return new SemanticVersion(version);
    }

    public override string ToString()
    {
        return source;
    }
}
