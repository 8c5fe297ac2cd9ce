using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Xml.Linq;

/// <summary>
/// Thread-safe pool: the queue is only touched under its own lock, while new objects are built
/// outside the lock.
/// </summary>
internal sealed class ObjectPool<T> : IValueHolder where T : class, IModelEntity<T>, new()
	{
		private Queue<T> queue = new Queue<T>();

		/// <summary>
		/// The constructor call is compiled once per T into a delegate and shared by all pools of
		/// that T.
		/// </summary>
		private static readonly Func<T> factory = Expression.Lambda<Func<T>>(Expression.New(typeof(T))).Compile();

		public object GetValue()
		{
			lock (queue)
			{
				if (queue.Count > 0)
				{
					return queue.Dequeue();
				}
			}
			// Runs when the queue is empty, so GetValue never returns null from an empty pool.
			return factory();
		}

		/// <summary>
		/// A value that is not a T is queued as null and later handed out by GetValue as null.
		/// </summary>
		public void SetValue(object o)
		{
			lock (queue)
			{
				queue.Enqueue(o as T);
			}
		}
	}
