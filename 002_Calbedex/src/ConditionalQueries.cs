using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

internal static class ConditionalQueries
{
    /// <summary>
    /// Same as the LINQ `Where` filter, but the query is not performed
    /// if the condition is false.
    /// </summary>
    /// <typeparam name="T">The element type.</typeparam>
    /// <param name="enumerable">The enumerable collection.</param>
    /// <param name="condition">The condition.</param>
    /// <param name="filter">The filter that should be applied.</param>
    /// <returns>Returns the filtered enumerable collection.</returns>
    public static IEnumerable<T> WhereEnumerableConditional<T>(this IEnumerable<T> enumerable, bool condition, Func<T, bool> filter)
    {
        // When the condition is false the source is returned unchanged, so no Where operator is
        // added and the filter is never invoked.
        if (condition)
        {
            return enumerable.Where(filter);
        }
        else
        {
            return enumerable;
        }
    }

    /// <summary>
    /// Same as WhereEnumerableConditional but for IQueryable collections.
    /// </summary>
    /// <typeparam name="T">The element type.</typeparam>
    /// <param name="queryable">The queryable collection.</param>
    /// <param name="condition">The condition.</param>
    /// <param name="filter">The filter that should be applied.</param>
    /// <returns>Returns the filtered queryable collection.</returns>
    public static IQueryable<T> WhereConditional<T>(this IQueryable<T> queryable, bool condition, Expression<Func<T, bool>> filter)
    {
        // Passes an expression rather than a delegate so a query provider can translate the
        // filter; a false condition leaves the query tree untouched.
        return condition ? queryable.Where(filter) : queryable;
    }

    /// <summary>
    /// Filters with the first filter if the condition is true, otherwise with the second one.
    /// </summary>
    /// <typeparam name="T">The element type.</typeparam>
    /// <param name="queryable">The queryable collection.</param>
    /// <param name="condition">The condition.</param>
    /// <param name="filter">The filter applied when the condition is true.</param>
    /// <param name="elseFilter">The filter applied when the condition is false.</param>
    /// <returns>Returns the filtered queryable collection.</returns>
    public static IQueryable<T> WhereConditionalElse<T>(this IQueryable<T> queryable, bool condition, Expression<Func<T, bool>> filter, Expression<Func<T, bool>> elseFilter)
    {
        // Exactly one of the two filters is always applied; the other expression is never
        // evaluated or translated.
        return queryable.Where(condition ? filter : elseFilter);
    }

    /// <summary>
    /// Shorthand ext method for just returning a query if condition is true...
    /// </summary>
    /// <typeparam name="T">The element type.</typeparam>
    /// <param name="enumerable">The enumerable collection.</param>
    /// <param name="condition">The condition.</param>
    /// <param name="queryFunc">The selector.</param>
    /// <returns>Returns the selected enumerable collection.</returns>
    public static IEnumerable<T> TransformEnumerableConditional<T>(this IEnumerable<T> enumerable, bool condition, Func<IEnumerable<T>, IEnumerable<T>> queryFunc)
    {
        // Rejects IQueryable sources so relational queries go through TransformConditional and
        // keep their expression tree instead of being run in memory.
        if (enumerable is IQueryable) throw new Exception("Ur doing this wrong! ext method is used for relational querying (ie EF)");
        return condition ? queryFunc(enumerable) : enumerable;
    }

    /// <summary>
    /// Shorthand ext method for just returning a query if condition is true...
    /// </summary>
    /// <typeparam name="T">The element type.</typeparam>
    /// <param name="queryable">The queryable collection.</param>
    /// <param name="condition">The condition.</param>
    /// <param name="queryFunc">The selector.</param>
    /// <returns>Returns the selected queryable collection.</returns>
    public static IQueryable<T> TransformConditional<T>(this IQueryable<T> queryable, bool condition, Func<IQueryable<T>, IQueryable<T>> queryFunc)
    {
        // queryFunc is called only when the condition is true; otherwise the original queryable is
        // returned as is.
        return condition ? queryFunc(queryable) : queryable;
    }

    /// <summary>
    /// Projects with queryFunc when the condition is true, otherwise with fallback, so the result
    /// always has element type U.
    /// </summary>
    public static IEnumerable<U> SelectEnumerableConditional<T, U>(this IEnumerable<T> enumerable, bool condition, Func<IEnumerable<T>, IEnumerable<U>> queryFunc, Func<IEnumerable<T>, IEnumerable<U>> fallback)
    {
        // Same IQueryable guard as TransformEnumerableConditional, so relational sources use
        // SelectConditional.
        if (enumerable is IQueryable) throw new Exception("Ur doing this wrong! ext method is used for relational querying (ie EF)");
        return condition ? queryFunc(enumerable) : fallback(enumerable);
    }

    /// <summary>
    /// Both branches must yield IQueryable of U, so a provider can still translate whichever
    /// projection is chosen.
    /// </summary>
    public static IQueryable<U> SelectConditional<T, U>(this IQueryable<T> queryable, bool condition, Func<IQueryable<T>, IQueryable<U>> queryFunc, Func<IQueryable<T>, IQueryable<U>> fallback)
    {
        return condition ? queryFunc(queryable) : fallback(queryable);
    }
}
