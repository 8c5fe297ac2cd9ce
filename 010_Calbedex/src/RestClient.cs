/*
 * Wraps REST calls for its base client. The constructor builds an authenticator from the settings,
 * copies the HttpClient's default headers and forms the endpoint from obq() plus a resolved
 * suffix. ReadResponse runs a request delegate, deserializes the body with the obs() settings, and
 * turns HTTP error responses into typed API exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;

internal sealed class RestClient : axy
{
    private readonly att authenticator;
    private readonly System.Collections.Specialized.NameValueCollection defaultHeaders;
    private readonly string endpoint;
    private readonly ApiClient2 apiClient = new ApiClient2();

    public RestClient(HttpClient httpClient, fd authenticationApplicationSettings)
        : base(authenticationApplicationSettings.dwj(), httpClient)
    {
        authenticator = new att(authenticationApplicationSettings);
        defaultHeaders = ReadDefaultHeaders(httpClient);
        endpoint = obq() + StringResolver.ResolveString(194121145);
    }

    /// <summary>
    /// Keeps only the first value of each default header and skips null keys or empty value lists;
    /// a null client or header collection yields an empty collection.
    /// </summary>
    private static System.Collections.Specialized.NameValueCollection ReadDefaultHeaders(HttpClient httpClient)
    {
        System.Collections.Specialized.NameValueCollection nameValueCollection = new System.Collections.Specialized.NameValueCollection();
        if (httpClient?.DefaultRequestHeaders != null)
        {
            foreach (KeyValuePair<string, IEnumerable<string>> keyValuePair in httpClient.DefaultRequestHeaders)
            {
                if (keyValuePair.Key != null && keyValuePair.Value != null && keyValuePair.Value.Any())
                {
                    nameValueCollection.Add(keyValuePair.Key, keyValuePair.Value.First());
                }
            }
        }
        return nameValueCollection;
    }

    private T ReadResponse<T>(Func<ApiClient2.ApiResponse> request)
    {
        try
        {
            // Only WebException is handled here; deserialization errors and other failures from
            // the delegate propagate unchanged.
            T result = JsonConvert.DeserializeObject<T>(request().ReadBody(), obs());
            return result;
        }
        catch (WebException ex)
        {
            if (ex.Response == null)
            {
                // With no response, for example after a connection failure, there is no status or
                // body to report, so the original exception is rethrown.
                throw;
            }
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)ex.Response)
            {
                using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    string text = streamReader.ReadToEnd();
                    IReadOnlyDictionary<string, IEnumerable<string>> readOnlyDictionary = ToHeaderDictionary(httpWebResponse.Headers);
                    int num = (int)httpWebResponse.StatusCode;
                    // Bodies for 400, 404 and 429 are parsed as bsq and attached to an
                    // ApiException<bsq>; any other status, such as 500, raises ApiException2 with
                    // the status code formatted into its message.
                    switch (num)
                    {
                        case 400:
                        case 404:
                        case 429:
                            {
                                bsq item2 = JsonConvert.DeserializeObject<bsq>(text, obs());
                                throw new ApiException<bsq>(StringResolver.ResolveString(194121063), num, text, readOnlyDictionary, item2, null);
                            }
                        default:
                            throw new ApiException2(string.Format(StringResolver.ResolveString(194120963), num), num, text, readOnlyDictionary, null);
                    }
                }
            }
        }
    }

    private static IReadOnlyDictionary<string, IEnumerable<string>> ToHeaderDictionary(WebHeaderCollection headers)
    {
        // Keys whose GetValues returns null map to an empty sequence rather than null.
        return headers.AllKeys.ToDictionary((string key) => key, (string key) => headers.GetValues(key) ?? Enumerable.Empty<string>());
    }
}
