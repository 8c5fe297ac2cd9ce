using System.Collections.Generic;

internal abstract class CharBuffer
{
    /// <summary>
    /// Exactly two slots, each '\0' until set.
    /// </summary>
    protected char[] chars = new char[2];

    public char GetFirstChar()
    {
        return this.chars[0];
    }

    public void SetFirstChar(char value)
    {
        this.chars[0] = value;
    }

    public char GetSecondChar()
    {
        return this.chars[1];
    }

    public void SetSecondChar(char value)
    {
        this.chars[1] = value;
    }
}
