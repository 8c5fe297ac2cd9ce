/*
 * Provides a string-keyed dictionary whose comparer treats two instances as equal when they hold
 * the same keys mapped to equal values, whatever the insertion order.
 */
using System.Collections.Generic;
using System.Linq;

internal sealed class KeyedDictionary<T> : Dictionary<string, T>
{
    public sealed class KeyedDictionaryComparer : IEqualityComparer<KeyedDictionary<T>>
    {
        public bool Equals(KeyedDictionary<T> left, KeyedDictionary<T> right)
        {
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Count != right.Count)
            {
                return false;
            }
            // Equal counts plus every left key found in right with an equal value means both have
            // the same key set. For example, {a:1,b:2} equals {b:2,a:1}.
            return left.Keys.All(key =>
            {
                T value;
                if (right.TryGetValue(key, out value))
                {
                    return left[key].Equals(value);
                }
                return false;
            });
        }

        public int GetHashCode(KeyedDictionary<T> dictionary)
        {
            int hash = 17;
            // Keys are visited in sorted order so the hash does not depend on insertion order.
            foreach (string key in dictionary.Keys.OrderBy(k => k))
            {
                hash = hash * 31 + key.ToLowerInvariant().GetHashCode();
                hash = hash * 31 + dictionary[key].GetHashCode();
            }
            return hash;
        }
    }
}
