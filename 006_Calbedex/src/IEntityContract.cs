using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

interface IEntityContract<T> where T : class, IEntityContract<T>, new()
{
  void Save(EntityAccessor accessor);

  void Load(EntityAccessor accessor);
}
