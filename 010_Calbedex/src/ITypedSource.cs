internal interface ITypedSource<T> : IDataSource
{
    IDeferredGetter<T> GetEnumerator();
}
