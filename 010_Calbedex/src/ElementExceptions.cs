using System;
using System.Xml.Linq;

/// <summary>
/// Raised when a server answer names a reserved element (TimedProgramElement, TimedXmlRule); the
/// exporter treats it as a refused sign-in.
/// </summary>
internal sealed class UnknownElementException : Exception
{
    public UnknownElementException(string message, XElement element, string name) : base(message)
    {
    }
}

/// <summary>
/// Raised when a server answer names an element that is already there; the exporter and the chunk
/// upload stop retrying on it.
/// </summary>
internal sealed class DuplicateElementException : Exception
{
    public DuplicateElementException(string message, XElement element, string name) : base(message)
    {
    }
}
