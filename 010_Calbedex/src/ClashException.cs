using System;

/// <summary>
/// Raised when a comment or clash cannot be built (too many items, an item without a guid the user
/// declined).
/// </summary>
internal sealed class ClashException : Exception
{
    public ClashException(string message, Exception inner, object data) : base(message, inner)
    {
    }
}
