/*
 * Hands out typed API clients, each wrapping an HttpClient taken from a static cache that every
 * factory instance shares. The constructor rejects a null configuration and validates it before
 * any client can be requested. Each Get...Client method asks GetHttpClient for the credential type
 * with the configured short timeout. It then passes that HttpClient and the same configuration to
 * the client type it builds. Because the cache keeps one HttpClient per key, headers and timeout
 * are fixed when that entry is first created.
 */
using System.Net.Http;
using System;
using System.Collections.Concurrent;

internal sealed class ClientFactory : ICredentialClientFactory
{
    private readonly ClientConfig pluginAddInContext;

    public ClientFactory(ClientConfig pluginAddInContext)
    {
        // A null configuration raises a ConfigurationException; only a non-null one reaches
        // Validate.
        this.pluginAddInContext = pluginAddInContext ?? throw new ConfigurationException(ResourceStringCache.GetString(-1250839396));
        this.pluginAddInContext.Validate();
    }

    private static readonly object SyncRoot = new object();
    /// <summary>
    /// Static, so HttpClient instances outlive any one factory and are reused by every factory
    /// whose configuration gives the same key.
    /// </summary>
    private static readonly ConcurrentDictionary<ClientKey, HttpClient> Cache = new ConcurrentDictionary<ClientKey, HttpClient>();

    /// <inheritdoc/>
    public IItemApiClient GetProjectsClient(CredentialType apiProvider)
    {
        HttpClient httpClient = this.GetHttpClient(apiProvider, this.pluginAddInContext.TimeoutInShortSeconds);
        return new AvxClient(httpClient, this.pluginAddInContext);
    }

    /// <inheritdoc/>
    public IAssetsClient GetRecordsClient(CredentialType apiProvider)
    {
        HttpClient httpClient = this.GetHttpClient(apiProvider, this.pluginAddInContext.TimeoutInShortSeconds);
        return new BrkClient(httpClient, this.pluginAddInContext);
    }

    /// <inheritdoc/>
    public IFileApiClient GetTokenClient(CredentialType apiProvider)
    {
        HttpClient httpClient = this.GetHttpClient(apiProvider, this.pluginAddInContext.TimeoutInShortSeconds);
        return new BmnClient(httpClient, this.pluginAddInContext);
    }

    /// <inheritdoc/>
    public ICatalogClient GetUsersClient(CredentialType apiProvider)
    {
        HttpClient httpClient = this.GetHttpClient(apiProvider, this.pluginAddInContext.TimeoutInShortSeconds);
        return new BszClient(httpClient, this.pluginAddInContext);
    }

    /// <inheritdoc/>
    public IFileClient GetFilesClient(CredentialType apiProvider)
    {
        HttpClient httpClient = this.GetHttpClient(apiProvider, this.pluginAddInContext.TimeoutInShortSeconds);
        return new BamClient(httpClient, this.pluginAddInContext);
    }

    /// <summary>
    /// Gets the Http client, which is cached using the key of base url/api key/credential type.
    /// </summary>
    /// <param name="apiProvider">The credential type. </param>
    /// <param name="httpTimeout"> The http timeout. </param>
    /// <returns>the HTTP client.</returns>
    private HttpClient GetHttpClient(CredentialType apiProvider, TimeSpan httpTimeout)
    {
        // The key combines the base URL, this credential type's API key and the type itself, so a
        // change to any of them gives a separate HttpClient.
        ClientKey key = new ClientKey
        {
            ProviderUri = this.pluginAddInContext.ApiBaseUrl,
            ApiKey = this.pluginAddInContext.ApiKeys[apiProvider],
            ApiProvider = apiProvider,
        };

        // A new HttpClient is built only on a miss; on a hit the stored instance comes back with
        // the headers and timeout it was created with, even if httpTimeout now differs.
        if (!ClientFactory.Cache.ContainsKey(key))
        {
            ClientFactory.Cache[key] = this.CreateHttpClient(apiProvider, httpTimeout);
        }

        return ClientFactory.Cache[key];
    }

    /// <summary>
    /// Initialize http client instance.
    /// </summary>
    /// <param name="apiProvider">The credential type</param>
    /// <param name="httpTimeout"> The http timeout. </param>
    /// <returns>the HTTP client.</returns>
    private HttpClient CreateHttpClient(CredentialType apiProvider, TimeSpan httpTimeout)
    {
        // The lock is on a static object, so creation is serialized across all factory instances.
        lock (ClientFactory.SyncRoot)
        {
            if (!this.pluginAddInContext.ApiKeys.ContainsKey(apiProvider))
            {
                throw new ConfigurationException(string.Format(ResourceStringCache.GetString(-1250839360), apiProvider));
            }

            HttpClient httpClient = new HttpClient();
            HeaderHelper.AddUserAgentProductHeader(httpClient, this.pluginAddInContext.UserAgent);
            httpClient.DefaultRequestHeaders.Add(HeaderHelper.ApiKeyHeaderName(apiProvider), this.pluginAddInContext.ApiKeys[apiProvider]);
            httpClient.Timeout = httpTimeout;

            return httpClient;
        }
    }
}
