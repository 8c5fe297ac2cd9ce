using System.Net.Http;

/// <summary>
/// REST client built from the provider's network service and the given HttpClient.
/// </summary>
internal sealed class RemoteDataClient : RestClientBase
{
	private readonly BIM360Plugin_Client _BIM360Plugin_Client;
	public RemoteDataClient(HttpClient httpClient, IConfigurationProvider provider) : base(provider.GetNetworkService(), httpClient)
	{
		_BIM360Plugin_Client = new BIM360Plugin_Client(provider);
	}
}
