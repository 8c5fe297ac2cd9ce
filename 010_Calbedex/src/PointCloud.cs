/*
 * Holds an immutable pair of values with value-based equality, a matching hash code and a
 * formatted string form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BimServer.Rendering.PointClouds.Contracts;



internal sealed class Pair<T0, T1>
{
	public Pair(T0 first, T1 second)
	{
		this.first = first;
		this.second = second;
	}

	public T0 GetFirst()
	{
		return this.first;
	}

	public T1 GetSecond()
	{
		return this.second;
	}

	/// <summary>
	/// Equal when the argument is the same instance, or a Pair of the same type arguments whose two
	/// components match under their default equality comparers; null or other types give false.
	/// </summary>
	public override bool Equals(object obj)
	{
		Pair<T0, T1> cast;
		Pair<T0, T1> other = cast = (obj as Pair<T0, T1>);
		bool result;
		if (this == cast)
		{
			result = true;
		}
		else
		{
			result = (other != null && EqualityComparer<T0>.Default.Equals(this.first, other.first) && EqualityComparer<T1>.Default.Equals(this.second, other.second));
		}
		return result;
	}

	public override int GetHashCode()
	{
		// Mixes both component hashes into a fixed seed by multiply-and-add, so Equal pairs hash
		// alike.
		return (unchecked(352133983 * -1521134295) + EqualityComparer<T0>.Default.GetHashCode(this.first)) * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(this.second);
	}

	public override string ToString()
	{
		IFormatProvider formatProvider = null;
		// The format comes from StringResolver by numeric id; null components are passed on as
		// null.
		string format = StringResolver.ResolveString(194123157);
		object[] array = new object[2];
		int firstIndex = 0;
		T0 firstValue = this.first;
		array[firstIndex] = ((firstValue != null) ? firstValue.ToString() : null);
		int secondIndex = 1;
		T1 secondValue = this.second;
		array[secondIndex] = ((secondValue != null) ? secondValue.ToString() : null);
		return string.Format(formatProvider, format, array);
	}

	private readonly T0 first;

	private readonly T1 second;
}


