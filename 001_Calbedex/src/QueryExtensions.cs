using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

// In order to replace certain queries with more efficent queries, helper methods have been declared.
// When the passed bool is false, the query behaves as if the extension method isn't there.
internal static class QueryExtensions
{
    /// <summary>
    /// Applies grouped when condition is true, otherwise ungrouped; both must yield the same
    /// element type.
    /// </summary>
    public static IQueryable<U> SelectIf<T, U>(
        this IQueryable<T> source,
        bool condition,
        Func<IQueryable<T>, IQueryable<U>> grouped,
        Func<IQueryable<T>, IQueryable<U>> ungrouped)
    => (condition) ? grouped(source) : ungrouped(source);

    public static IQueryable<T> SelectIf<T>(
      this IQueryable<T> source,
      bool condition,
      Func<IQueryable<T>, IQueryable<T>> grouped)
    => (condition) ? grouped(source)
        : source;

    //Helper methods for Where, if the method is to be used execpt for in complex queries.
    public static IQueryable<T> WhereIf<T>(this IQueryable<T> query, bool enableWhere, Expression<Func<T, bool>> predicate)
    => enableWhere ? query.Where(predicate) : query;

    /// <summary>
    /// Always filters with exactly one predicate: predicate when enableWhere is true,
    /// otherpredicate otherwise.
    /// </summary>
    public static IQueryable<T> WhereEither<T>(this IQueryable<T> query, bool enableWhere, Expression<Func<T, bool>> predicate, Expression<Func<T, bool>> otherpredicate)
    => Queryable.Where(enableWhere ? query : query, enableWhere ? predicate : otherpredicate);

    public static IEnumerable<T> WhereIf<T>(this IEnumerable<T> query, bool enableWhere, Func<T, bool> predicate)
    => enableWhere ? query.Where(predicate) : query;

    // Helper methods for Select, which borrows the behaviour of extensions of where.
    public static IEnumerable<T> SelectIf<T>(this IEnumerable<T> source, bool condition, Func<IEnumerable<T>, IEnumerable<T>> selected)
    {
        if (source is IQueryable)
        { throw new Exception("IQueryable sources are not supported by this overload."); }
        return (condition) ? selected(source) : source;
    }

    public static IEnumerable<U> SelectIf<T, U>(this IEnumerable<T> source, bool condition, Func<IEnumerable<T>, IEnumerable<U>> selected, Func<IEnumerable<T>, IEnumerable<U>> selectedFull)
    {
        if (source is IQueryable)
        { throw new Exception("IQueryable sources are not supported by this overload."); }
        return (condition) ? selected(source) : selectedFull(source);
    }
}
