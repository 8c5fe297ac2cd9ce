using System;

/// <summary>The exception CompositeValue throws below two distinct items; written for this project from that caller.</summary>
internal sealed partial class CompositeValue
{
    internal sealed class TooFewItemsException : Exception
    {
        public readonly int Count;

        public TooFewItemsException(int count)
        {
            Count = count;
        }
    }
}
