/// <summary>
/// Status code of an API reply (ModelResponse.ResponseEnum), read from the reply's number.
/// Written for this project; the code names no values.
/// </summary>
internal enum ResponseStatus
{
}
