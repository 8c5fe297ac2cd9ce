/*
 * Exception whose ToString joins two resource strings with Detail and Message, leaving out the
 * stack trace.
 */
using System;

public sealed class DetailedException : Exception
{
    public string Detail;

    public override string ToString()
    {
        return ResourceStringCache.GetString(-1250914927) + this.Detail + ResourceStringCache.GetString(-1250846940) + this.Message;
    }
}
