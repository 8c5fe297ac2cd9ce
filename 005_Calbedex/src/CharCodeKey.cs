using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

internal struct CharCodeKey : IEquatable<CharCodeKey>
{
    private char first;
    private char second;
    /// <summary>
    /// code is carried along but takes no part in equality or hashing.
    /// </summary>
    private int code;

    public CharCodeKey(char first, char second, int code)
    {
        // A struct constructor must assign every field before it can call instance methods such as
        // the setters.
        this.first = default(char);
        this.second = default(char);
        this.code = 0;
        SetFirst(first);
        SetSecond(second);
        SetCode(code);
    }

    public char GetFirst()
    {
        return first;
    }

    public void SetFirst(char @value)
    {
        first = @value;
    }

    public char GetSecond()
    {
        return second;
    }

    public void SetSecond(char @value)
    {
        second = @value;
    }

    public int GetCode()
    {
        return code;
    }

    public void SetCode(int @value)
    {
        code = @value;
    }

    public override string ToString()
    {
        return string.Format(ResourceStringCache.GetString(-1250841588), GetFirst(), GetSecond(), GetCode());
    }

    /// <summary>
    /// Two keys with the same two characters are equal even when their codes differ.
    /// </summary>
    public bool Equals(CharCodeKey other)
    {
        if (GetFirst() != other.GetFirst())
        {
            return false;
        }
        return GetSecond() == other.GetSecond();
    }

    public override int GetHashCode()
    {
        // The hash uses only the two characters, matching Equals. Keys that differ only in code
        // therefore collide in dictionaries and sets.
        return GetFirst().GetHashCode() ^ GetSecond().GetHashCode();
    }
}
