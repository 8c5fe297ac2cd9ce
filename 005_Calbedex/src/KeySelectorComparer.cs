/*
 * Compares two values by the objects a supplied delegate extracts from them, so equality and
 * hashing follow that key rather than the values themselves.
 */
using System;
using System.Collections.Generic;

internal sealed class KeySelectorComparer<T0> : EqualityComparer<T0>
{
	private readonly Func<T0, object> keySelector;

	public KeySelectorComparer(Func<T0, object> func)
	{
		this.keySelector = func;
	}

	public override bool Equals(T0 t1, T0 t2)
	{
		return this.keySelector.Invoke(t1).Equals(this.keySelector.Invoke(t2));
	}

	public override int GetHashCode(T0 tInput)
	{
		return this.keySelector.Invoke(tInput).GetHashCode();
	}
}
