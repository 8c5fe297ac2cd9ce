using System;

/// <summary>
/// Custom exception thrown for Navisworks errors
/// </summary>
public sealed class DetailedException : System.Exception
{
    /// <summary>
    /// Detail of the error as stated by Navisworks
    /// </summary>
    public string detail;

    /// <summary>
    /// Overridden ToString method
    /// </summary>
    /// <returns>The string to output to the logs</returns>
    public override string ToString()
    {
        // No separator precedes detail, so it runs straight on from the fixed text; a null detail
        // adds nothing and the line ends ": " plus Message.
        return "Navisworks client error" + this.detail + ": " + this.Message;
    }
}
