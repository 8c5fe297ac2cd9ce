using System;

/// <summary>The exception CompositeValue throws below two distinct items.</summary>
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
