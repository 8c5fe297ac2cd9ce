internal interface ITransactionScope : System.IDisposable
{
    bool HasChanges();
    bool IsReadOnly();
}
