/*
 * Creates typed REST clients that share HttpClient instances across the process. The configuration
 * must be non-null and pass Validate in the constructor. Each Create method gets a cached
 * HttpClient with the configured timeout and wraps it with the configuration. The cache is static
 * and keyed by username, server address and credential kind, so every factory instance shares it.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Threading;

internal sealed class ServiceClientFactory : IApiClientFactory
{
	public ServiceClientFactory(ClientConfiguration configuration)
	{
		this.configuration = (configuration ?? throw new ClientConfigurationException(StringResolver.ResolveString(194121290)));
		this.configuration.Validate();
	}

	public IResourceClient CreateResourceClient(CredentialKind kind)
	{
		return new RestClient(this.GetHttpClient(kind, this.configuration.GetTimeout()), this.configuration);
	}

	public IEntriesClient CreateEntriesClient(CredentialKind kind)
	{
		return new ApiClient3(this.GetHttpClient(kind, this.configuration.GetTimeout()), this.configuration);
	}

	public IProjectItemsClient CreateItemsClient(CredentialKind kind)
	{
		return new RemoteDataClient(this.GetHttpClient(kind, this.configuration.GetTimeout()), this.configuration);
	}

	public IItemsClient CreateItemsServiceClient(CredentialKind kind)
	{
		return new ItemsApiClient(this.GetHttpClient(kind, this.configuration.GetTimeout()), this.configuration);
	}

	public IDocumentClient CreateDocumentClient(CredentialKind kind)
	{
		return new DocumentApiClient(this.GetHttpClient(kind, this.configuration.GetTimeout()), this.configuration);
	}

	/// <summary>
	/// The timeout only takes effect when a client is first created for a key. Later calls with a
	/// different timeout get the existing client unchanged.
	/// </summary>
	private HttpClient GetHttpClient(CredentialKind kind, TimeSpan timeout)
	{
		ClientCacheKey key = default(ClientCacheKey);
		key.SetUsername(this.configuration.GetUsername());
		key.SetAddress(this.configuration.GetServerAddresses()[kind]);
		key.SetCredentialKind(kind);
		if (!ServiceClientFactory.clients.ContainsKey(key))
		{
			// The new client stays in the cache for the process lifetime, together with its
			// header, timeout and handler settings.
			ServiceClientFactory.clients[key] = this.CreateHttpClient(kind, timeout);
		}
		return ServiceClientFactory.clients[key];
	}

	/// <summary>
	/// Under the static lock this rejects a credential kind that has no server address, using
	/// ClientConfigurationException. It then applies the handler settings, adds a kind-specific
	/// header holding the server address, and sets the timeout.
	/// </summary>
	private HttpClient CreateHttpClient(CredentialKind kind, TimeSpan timeout)
	{
		object sync = ServiceClientFactory.syncRoot;
		bool lockTaken = false;
		HttpClient result;
		try
		{
			// The lockTaken pattern releases the lock in finally only if it was actually acquired,
			// which matches a lock statement.
			Monitor.Enter(sync, ref lockTaken);
			if (!this.configuration.GetServerAddresses().ContainsKey(kind))
			{
				throw new ClientConfigurationException(string.Format(StringResolver.ResolveString(194121238), kind));
			}
			HttpClient httpClient = new HttpClient();
			HttpClientConfigurator.Apply(httpClient, this.configuration.GetHandlerSettings());
			httpClient.DefaultRequestHeaders.Add(HttpClientConfigurator.GetServerHeaderName(kind), this.configuration.GetServerAddresses()[kind]);
			httpClient.Timeout = timeout;
			result = httpClient;
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(sync);
			}
		}
		return result;
	}

	private readonly ClientConfiguration configuration;

	private static readonly object syncRoot = new object();

	private static readonly ConcurrentDictionary<ClientCacheKey, HttpClient> clients = new ConcurrentDictionary<ClientCacheKey, HttpClient>();
}
