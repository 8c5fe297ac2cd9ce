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

internal static class QueryableExtensions
{
	public static IQueryable<U> SelectIf<T, U>(this IQueryable<T> source, bool conditional, Func<IQueryable<T>, IQueryable<U>> truth, Func<IQueryable<T>, IQueryable<U>> falsity)
	{
		if (conditional)
		{
			Func<IQueryable<T>, IQueryable<U>> func = truth;
			return func(source);
		}
		return falsity(source);
	}

	public static IQueryable<T> ApplyIf<T>(this IQueryable<T> source, bool conditional, Func<IQueryable<T>, IQueryable<T>> func)
	{
		if (conditional)
		{
			Func<IQueryable<T>, IQueryable<T>> func2 = func;
			return func2(source);
		}
		return source;
	}

	public static IQueryable<T> WhereIf<T>(this IQueryable<T> source, bool conditional, Expression<Func<T, bool>> filter)
	{
		if (conditional)
		{
			return source.Where(filter);
		}
		return source;
	}

	public static IQueryable<T> WhereIfElse<T>(this IQueryable<T> source, bool conditional, Expression<Func<T, bool>> truthFilter, Expression<Func<T, bool>> falsityFilter)
	{
		// Unlike WhereIf, a filter is always applied; the condition only picks which one.
		return source.Where(conditional ? truthFilter : falsityFilter);
	}

	public static IEnumerable<T> WhereIf<T>(this IEnumerable<T> source, bool conditional, Func<T, bool> filter)
	{
		if (conditional)
		{
			return source.Where(filter);
		}
		return source;
	}

	public static IEnumerable<T> ApplyIf<T>(this IEnumerable<T> source, bool conditional, Func<IEnumerable<T>, IEnumerable<T>> func)
	{
		// Guards against IQueryable sources reaching the in-memory overload, where the delegate
		// would run client-side rather than be translated.
		if (source is IQueryable)
		{
			throw new Exception(StringResolver.ResolveString(194232290));
		}
		if (conditional)
		{
			Func<IEnumerable<T>, IEnumerable<T>> func2 = func;
			return func2(source);
		}
		return source;
	}

	public static IEnumerable<U> SelectIf<T, U>(this IEnumerable<T> source, bool conditional, Func<IEnumerable<T>, IEnumerable<U>> truth, Func<IEnumerable<T>, IEnumerable<U>> falsity)
	{
		if (source is IQueryable)
		{
			throw new Exception(StringResolver.ResolveString(194232290));
		}
		if (conditional)
		{
			Func<IEnumerable<T>, IEnumerable<U>> func = truth;
			return func(source);
		}
		return falsity(source);
	}
}
