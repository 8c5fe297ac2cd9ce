internal interface IDataSource
{
    IDeferredValue GetDeferred();
}
