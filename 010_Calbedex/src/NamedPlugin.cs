/// <summary>
/// API client whose endpoint path comes from a resolved string.
/// </summary>
internal sealed class NamedPlugin : ApiClientBase, IModelFactory
{
	public override string EndpointPath => StringResolver.ResolveString(194228957);
}
