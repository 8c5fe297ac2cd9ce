/// <summary>
/// Base of the models the API sends back.
/// </summary>
internal abstract class ModelBase
{
}
