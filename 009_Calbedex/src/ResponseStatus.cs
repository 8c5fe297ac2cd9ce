/// <summary>
/// Status code of an API reply (ModelResponse.ResponseEnum), read from the reply's number; no
/// values are named.
/// </summary>
internal enum ResponseStatus
{
}
