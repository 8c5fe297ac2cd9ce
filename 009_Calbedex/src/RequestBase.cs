/// <summary>
/// Base of the request bodies sent to the API; TResponse is the model the reply is read as.
/// </summary>
internal abstract class RequestBase<TResponse>
{
}

/// <summary>
/// Base of the request bodies that expect no typed reply.
/// </summary>
internal abstract class RequestBase
{
}
