/*
 * Keyed store: read a key, put one keyed value or a whole item collection, remove by key.
 */
using System.Collections.Generic;

internal interface IKeyedStore<TKey, TItem>
{
    TKey Get();
    void Put(TKey key, KeyedValue<TItem> value);
    void PutAll(ICollection<TItem> items);
    void Remove(TKey key);
}
