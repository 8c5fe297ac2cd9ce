using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml.Linq;

internal sealed class Deque<T> : LinkedList<T>
{
	public T PopFront()
	{
		// An empty deque yields default(T) rather than throwing, so a stored default value cannot
		// be told apart from emptiness.
		if (First == null)
		{
			return default(T);
		}
		T value = First.Value;
		RemoveFirst();
		return value;
	}

	public T PeekFront()
	{
		if (First == null)
		{
			return default(T);
		}
		return First.Value;
	}

	public void PushFront(T item)
	{
		AddFirst(item);
	}
}
