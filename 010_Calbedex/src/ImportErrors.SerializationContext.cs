using System.Collections.Generic;

internal static partial class ImportErrors
{
    /// <summary>
    /// One row of an import report: its name, its level in the report and how many columns it
    /// spans, with the named values AddValue adds to it.
    /// </summary>
    internal sealed class SerializationContext
    {
        public readonly string Name;
        public readonly int Level;
        public readonly int Span;
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public SerializationContext(string name, int level, int span)
        {
            Name = name;
            Level = level;
            Span = span;
        }

        public void AddValue(string name, string value)
        {
            Values[name] = value;
        }
    }
}
