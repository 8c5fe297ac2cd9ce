/*
 * Parses a two-part dotted version string into two integers and orders versions by the first part,
 * then by the second. Strings convert implicitly, so a comparison such as v >= "2.1" parses the
 * right side first.
 */
using System;

/// <summary>
/// Version made of two dot separated parts that can be compared
/// </summary>
internal sealed class SemanticVersion : IComparable
{
    private string source;

    private int number;

    private int minor;

    public SemanticVersion(string version)
    {
        try
        {
            string[] parts = version.Split('.');
            if (parts.Length != 2)
            {
                throw new ArgumentException();
            }

            // Parts are parsed separately, so "1.10" orders below "2.0" and above "1.9".
            number = int.Parse(parts[0]);
            minor = int.Parse(parts[1]);
            source = version;
        }
        catch
        {
            // Every failure inside the try becomes this ArgumentException with the input text
            // prepended to the message. That includes a null string, a wrong part count and a
            // non-numeric part.
            throw new ArgumentException(version + StringTable.Get(319383271));
        }
    }

    public static bool operator <(SemanticVersion left, SemanticVersion right)
    {
        return Compare(left, right) < 0;
    }

    public static bool operator >(SemanticVersion left, SemanticVersion right)
    {
        return Compare(left, right) > 0;
    }

    public static bool operator <=(SemanticVersion left, SemanticVersion right)
    {
        return Compare(left, right) <= 0;
    }

    public static bool operator >=(SemanticVersion left, SemanticVersion right)
    {
        return Compare(left, right) >= 0;
    }

    public string GetSource()
    {
        return source;
    }

    public int CompareTo(object obj)
    {
        SemanticVersion other = obj as SemanticVersion;
        return Compare(this, other);
    }

    /// <summary>
    /// Reads both operands' fields, so both sides must be non-null. The operators and CompareTo
    /// pass their operands through unchanged.
    /// </summary>
    private static int Compare(SemanticVersion left, SemanticVersion right)
    {
        int result = left.number.CompareTo(right.number);
        return result != 0 ? result : left.minor.CompareTo(right.minor);
    }

    public static implicit operator SemanticVersion(string version)
    {
        return new SemanticVersion(version);
    }

    public override string ToString()
    {
        return source;
    }
}
