using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

abstract class EntityAccessor
{
  public abstract void Save<T>(IValueHolder holder) where T : class, IEntityContract<T>, new();

  public abstract T Load<T>() where T : class, IEntityContract<T>, new();

  public abstract void Refresh<T>(ref T entity) where T : class, IEntityContract<T>, new();
}
