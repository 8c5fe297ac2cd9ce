/// <summary>
/// Base of the models the API sends back. Written for this project from its callers.
/// </summary>
internal abstract class ModelBase
{
}
