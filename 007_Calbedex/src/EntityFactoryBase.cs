using System;
using System.Collections.Generic;

internal abstract class EntityFactoryBase
{
    public abstract void Register<T>(IValueHolder holder) where T : class, IRecordAdapter<T>, new();
    public abstract T Create<T>() where T : class, IRecordAdapter<T>, new();
    public abstract void Load<T>(ref T value) where T : class, IRecordAdapter<T>, new();
}
