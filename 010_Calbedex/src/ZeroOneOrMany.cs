/*
 * A value-type collection keeps zero or one item inline and allocates a List only when a second
 * item arrives. Because it is a struct, Add and RemoveAt change the copy they run on and return
 * it, so callers must assign the result. Clear takes the variable by ref. Once in More mode it
 * stays there even when removals bring the count down to zero or one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal partial struct ZeroOneOrMany<T0> : IEnumerable<T0>, IEnumerable
{
	private ZeroOneOrMany<T0>.Mode mode;

	private T0 single;

	private List<T0> items;

	public ZeroOneOrMany(T0 value)
	{
		this.mode = ZeroOneOrMany<T0>.Mode.One;
		this.single = value;
		this.items = null;
	}

	/// <summary>
	/// Zero becomes One, and One becomes More with a list holding both items. Example: Add(a) then
	/// Add(b) gives More with [a, b].
	/// </summary>
	public ZeroOneOrMany<T0> Add(T0 value)
	{
		switch (this.mode)
		{
		case ZeroOneOrMany<T0>.Mode.Zero:
			this.mode = ZeroOneOrMany<T0>.Mode.One;
			this.single = value;
			return this;
		case ZeroOneOrMany<T0>.Mode.One:
			this.items = new List<T0>();
			this.items.Add(this.single);
			this.items.Add(value);
			this.mode = ZeroOneOrMany<T0>.Mode.More;
			return this;
		case ZeroOneOrMany<T0>.Mode.More:
			this.items.Add(value);
			return this;
		default:
			return this;
		}
	}

	/// <summary>
	/// In One mode only index 0 is valid, and single is not cleared. In More mode List.RemoveAt
	/// checks the range and the mode never drops back.
	/// </summary>
	public ZeroOneOrMany<T0> RemoveAt(int index)
	{
		switch (this.mode)
		{
		case ZeroOneOrMany<T0>.Mode.Zero:
			throw new ArgumentOutOfRangeException();
		case ZeroOneOrMany<T0>.Mode.One:
			if (index != 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			this.mode = ZeroOneOrMany<T0>.Mode.Zero;
			return this;
		case ZeroOneOrMany<T0>.Mode.More:
			this.items.RemoveAt(index);
			return this;
		default:
			return this;
		}
	}

	/// <summary>
	/// In More mode the list is emptied but the mode stays More, so Count returns 0 from the list.
	/// </summary>
	public static void Clear(ref ZeroOneOrMany<T0> collection)
	{
		switch (collection.mode)
		{
		case ZeroOneOrMany<T0>.Mode.One:
		case ZeroOneOrMany<T0>.Mode.Zero:
			collection.mode = ZeroOneOrMany<T0>.Mode.Zero;
			return;
		case ZeroOneOrMany<T0>.Mode.More:
			collection.items.Clear();
			return;
		default:
			return;
		}
	}

	[MarshalHint]
	public int Count()
	{
		switch (this.mode)
		{
		case ZeroOneOrMany<T0>.Mode.Zero:
			return 0;
		case ZeroOneOrMany<T0>.Mode.One:
			return 1;
		case ZeroOneOrMany<T0>.Mode.More:
			return this.items.Count;
		default:
			throw new InvalidOperationException();
		}
	}

	/// <summary>
	/// Zero mode uses a length-0 enumerator, so the first MoveNext returns false. More mode returns
	/// the list's enumerator boxed as an interface.
	/// </summary>
	public IEnumerator<T0> GetEnumerator()
	{
		switch (this.mode)
		{
		case ZeroOneOrMany<T0>.Mode.Zero:
			return new ZeroOneOrMany<T0>.ItemEnumerator(default(T0), 0);
		case ZeroOneOrMany<T0>.Mode.One:
			return new ZeroOneOrMany<T0>.ItemEnumerator(this.single);
		case ZeroOneOrMany<T0>.Mode.More:
			return this.items.GetEnumerator();
		default:
			throw new InvalidOperationException();
		}
	}

	public void ForEach(System.Action<T0> action)
	{
		switch (this.mode)
		{
		case ZeroOneOrMany<T0>.Mode.Zero:
			return;
		case ZeroOneOrMany<T0>.Mode.One:
			action(this.single);
			return;
		case ZeroOneOrMany<T0>.Mode.More:
		{
			foreach (T0 component in this.items)
			{
				action(component);
			}
			return;
		}
		default:
			return;
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return this.GetEnumerator();
	}

	/// <summary>
	/// Yields the stored value once per unit of length, and Current returns it whatever the
	/// position.
	/// </summary>
	private struct ItemEnumerator : IEnumerator<T0>, IEnumerator, IDisposable
	{
		private T0 value;

		private int position;

		private int length;

		internal ItemEnumerator(T0 value, int extent = 1)
		{
			this.value = value;
			this.position = -1;
			this.length = extent;
		}

		public object Current
		{
			get
			{
				return this.value;
			}
		}

		T0 System.Collections.Generic.IEnumerator<T0>.Current
		{
			get
			{
				return this.value;
			}
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// The position starts at -1. With length 1, the first call moves to 0 and returns true,
		/// and the second moves to 1 and returns false.
		/// </summary>
		public bool MoveNext()
		{
			int index = this.position + 1;
			this.position = index;
			return index < this.length;
		}

		public void Reset()
		{
			this.position = -1;
		}
	}
}
