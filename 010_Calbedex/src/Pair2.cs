/*
 * Immutable pair of two values with value equality. Equals and GetHashCode both use the default
 * equality comparers of T0 and T1, so two pairs with equal members match, for example as
 * dictionary keys.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

internal sealed class Pair2<T0, T1>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T0 key;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T1 value;

    [DebuggerHidden]
    public Pair2(T0 ke, T1 val)
    {
        this.key = ke;
        this.value = val;
    }

    public T0 GetFirst()
    {
        return this.key;
    }

    public T1 GetSecond()
    {
        return this.value;
    }

    [DebuggerHidden]
    public override bool Equals(object o)
    {
        var other = o as Pair2<T0, T1>;
        // `==` here compares references, since the class defines no operator overload.
        if (this == other)
            return true;
        if (other == null) return false;
        return
            EqualityComparer<T0>.Default.Equals(this.key, other.key) &&
            EqualityComparer<T1>.Default.Equals(this.value, other.value);
    }

    [DebuggerHidden]
    public override int GetHashCode()
    {
        // Folds the two member hashes in order by multiplying with a fixed factor; unchecked lets
        // the arithmetic wrap instead of throwing.
        return unchecked((-79424982 * -1521134295
            + EqualityComparer<T0>.Default.GetHashCode(this.key)) * -1521134295
            + EqualityComparer<T1>.Default.GetHashCode(this.value));
    }

    [DebuggerHidden]
    public override string ToString()
    {
        // A null member formats as an empty string.
        return string.Format(null, StringResolver.ResolveString(194123207), new object[2]
        {
            this.key?.ToString(),
            this.value?.ToString()
        });
    }
}
