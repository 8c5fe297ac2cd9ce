/*
 * Sends JSON POST requests to one endpoint and turns the replies into typed responses or
 * exceptions. A subclass supplies the endpoint path and calls SendRequest. SendRequest builds the
 * message with its headers, resolves the address and sends it through one HttpClient that all
 * instances share. Each call gets its own cancellation source, whose delay comes from a
 * per-request-type table.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

internal abstract class ApiClientBase
{
    /// <summary>
    /// Being static, it is one connection pool for all clients. Its six-minute timeout is an outer
    /// limit that also cuts off any longer per-type timeout.
    /// </summary>
    private static readonly HttpClient Client = CreateClient();

    private readonly string baseUrl;

    private readonly string clientKey;

    private readonly SourceApplication sourceApplication;

    private readonly AppVersion appVersion;

    /// <summary>
    /// Keyed by the runtime type of the request object. A null table passed to the constructor
    /// becomes an empty one, so every request then gets the default delay.
    /// </summary>
    private readonly Dictionary<Type, TimeSpan> timeouts;

    public abstract string EndpointPath();

    protected ApiClientBase(string baseUrl, string clientKey, string version, SourceApplication sourceApplication, Dictionary<Type, TimeSpan> timeouts)
    {
        this.baseUrl = baseUrl;
        this.clientKey = clientKey;
        appVersion = new AppVersion(version);
        this.sourceApplication = sourceApplication;
        this.timeouts = timeouts ?? new Dictionary<Type, TimeSpan>();
    }

    private static HttpClient CreateClient()
    {
        return new HttpClient { Timeout = TimeSpan.FromMinutes(6d) };
    }

    protected TResponse SendRequest<TResponse>(RequestBase<TResponse> request, string relativePath) where TResponse : ApiResponse
    {
        string json = JsonConvert.SerializeObject(request);
        // The relative path is resolved by standard URI rules. If this base ends in a slash the
        // path is appended, otherwise it replaces the last segment: "/api/v1/" with "send" gives
        // "/api/v1/send", but "/api/v1" gives "/api/send".
        Uri baseUri = new Uri(baseUrl + EndpointPath());
        using (HttpRequestMessage message = new HttpRequestMessage())
        {
            message.Method = HttpMethod.Post;
            message.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(StringResolver.ResolveString(194120958)));
            message.Content = new StringContent(json, Encoding.UTF8);
            message.Content.Headers.ContentType = new MediaTypeHeaderValue(StringResolver.ResolveString(194120958));
            message.Headers.Add(StringResolver.ResolveString(194231390), appVersion.GetVersionText());
            message.Headers.Add(StringResolver.ResolveString(194131455), clientKey);
            message.Headers.Add(StringResolver.ResolveString(194131442), sourceApplication.ToString());
            message.RequestUri = new Uri(baseUri, relativePath);
            try
            {
                using (CancellationTokenSource cancellation = CreateCancellation(request))
                using (HttpResponseMessage response = Send(message, cancellation))
                {
                    // Blocks the calling thread. The body is read before the status check so the
                    // error path can parse it.
                    string content = response.Content.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult();
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        return JsonConvert.DeserializeObject<TResponse>(content);
                    }
                    string correlationId = string.Empty;
                    string errorMessage;
                    // If the body is not valid JSON or deserializes to null, the property access
                    // fails, the catch falls back to the reason phrase and the correlation id
                    // stays empty.
                    try
                    {
                        UploadResult error = JsonConvert.DeserializeObject<UploadResult>(content);
                        errorMessage = error.ErrorMessage;
                        correlationId = error.CorrelationId;
                    }
                    catch
                    {
                        errorMessage = response.ReasonPhrase;
                    }
                    throw new HttpStatusException(string.Format(StringResolver.ResolveString(194231368), response.StatusCode, errorMessage, correlationId), response.StatusCode);
                }
            }
            catch (OperationCanceledException ex)
            {
                // This also catches the HttpClient's own timeout, which surfaces as a
                // cancellation. Either case is reported as a 408 status that carries the original
                // exception.
                throw new HttpStatusException(StringResolver.ResolveString(194231299), HttpStatusCode.RequestTimeout, ex);
            }
        }
    }

    private static HttpResponseMessage Send(HttpRequestMessage message, CancellationTokenSource cancellation)
    {
        return Client.SendAsync(message, cancellation?.Token ?? CancellationToken.None).ConfigureAwait(false).GetAwaiter().GetResult();
    }

    private CancellationTokenSource CreateCancellation<TResponse>(RequestBase<TResponse> request) where TResponse : ApiResponse
    {
        CancellationTokenSource cancellation = new CancellationTokenSource();
        TimeSpan timeout;
        // A missing entry and a zero timeout both mean two minutes. The caller owns and disposes
        // the returned source.
        if (!timeouts.TryGetValue(request.GetType(), out timeout) || timeout == TimeSpan.Zero)
        {
            cancellation.CancelAfter(TimeSpan.FromMinutes(2d));
            return cancellation;
        }
        cancellation.CancelAfter(timeout);
        return cancellation;
    }
}
