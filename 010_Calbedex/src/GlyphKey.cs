using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

/// <summary>
/// Identity is the two characters only; number is left out of both Equals and GetHashCode, so keys
/// that differ only in number are equal.
/// </summary>
internal struct GlyphKey : IEquatable<GlyphKey>
{
    private char firstChar;
    private char secondChar;
    private int number;

    public GlyphKey(char first, char second, int value) : this()
    {
        SetFirstChar(first);
        SetSecondChar(second);
        SetNumber(value);
    }

    public char GetFirstChar()
    {
        return firstChar;
    }

    public void SetFirstChar(char value)
    {
        firstChar = value;
    }

    public char GetSecondChar()
    {
        return secondChar;
    }

    public void SetSecondChar(char value)
    {
        secondChar = value;
    }

    public int GetNumber()
    {
        return number;
    }

    public void SetNumber(int value)
    {
        number = value;
    }

    public override string ToString()
    {
        return string.Format(StringResolver.ResolveString(194123482), GetFirstChar(), GetSecondChar(), GetNumber());
    }

    public bool Equals(GlyphKey other)
    {
        return GetFirstChar() == other.GetFirstChar() && GetSecondChar() == other.GetSecondChar();
    }

    public override int GetHashCode()
    {
        return GetFirstChar().GetHashCode() ^ GetSecondChar().GetHashCode();
    }
}
