using System;

/// <summary>
/// Marker on read-only structs and by-reference parameters that are only read. Used on ItemKey,
/// ItemSequence, Result2, Triplet, ZeroOneOrMany, ShortBufferView.
/// </summary>
[AttributeUsage(AttributeTargets.All, Inherited = false)]
internal sealed class MarshalHintAttribute : Attribute
{
}
