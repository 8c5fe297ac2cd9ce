using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

interface IKeyedStore<TKey, TValue>
{
  TKey Fetch();

  void Put(TKey key, bbp<TValue> value);

  void PutAll(ICollection<TValue> values);

  void Remove(TKey key);
}
