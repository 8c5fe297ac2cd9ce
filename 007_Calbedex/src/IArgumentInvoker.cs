/// <summary>
/// Invokes with parallel arrays of argument descriptors and their values.
/// </summary>
internal interface IArgumentInvoker
{
    void Invoke(ArgumentValue[] arguments, object[] values);
}
