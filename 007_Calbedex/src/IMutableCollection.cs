using System;
using System.Collections.Generic;
using System.IO;

internal interface IMutableCollection<TKey, TItem>
{
    TKey Create();
    void Attach(TKey key, ItemSource<TItem> source);
    void SetItems(ICollection<TItem> items);
    void Remove(TKey key);
}
