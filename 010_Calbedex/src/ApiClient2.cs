/*
 * Sends synchronous HTTP requests through HttpWebRequest and wraps each response for reading. Get,
 * Post and Put all pass to Send. Send sets the method, the Accept header and an optional timeout,
 * then adds headers in this order: the stored auth token as Authorization, the per-call headers,
 * then the instance-wide Headers list. A non-null body is serialized by SerializeBody and written
 * as UTF-8. The returned ApiResponse owns the HttpWebResponse, and its ReadBody reads the text and
 * throws on a non-2xx status.
 */
using System;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

internal sealed class ApiClient2
{
    /// <summary>
    /// Sent as the raw Authorization header value whenever it is non-null; SetAuthToken(null) stops
    /// sending it.
    /// </summary>
    private string authToken;
    /// <summary>
    /// Added to every request after the per-call headers; null means no extra headers.
    /// </summary>
    private List<KeyValuePair<string, string>> Headers;
    
    public string GetAuthToken()
    {
        return authToken;
    }

    public void SetAuthToken(string v)
    {
        authToken = v;
    }
    
    public List<KeyValuePair<string, string>> GetHeaders()
    {
        return Headers;
    }

    public void SetHeaders(List<KeyValuePair<string, string>> value)
    {
        this.Headers = value;
    }
    
    public ApiResponse Get(string url, NameValueCollection headers)
    {
        return this.Send(HttpMethod.Get, url, null, headers: headers);
    }

    public ApiResponse Post(string url, object request, NameValueCollection headers)
    {
        return this.Send(HttpMethod.Post, url, request, headers: headers);
    }

    public ApiResponse Put(string url, object request, NameValueCollection headers)
    {
        return this.Send(HttpMethod.Put, url, request, headers: headers);
    }

    /// <summary>
    /// A null timeout keeps the HttpWebRequest defaults; a value sets both Timeout and
    /// ReadWriteTimeout in milliseconds.
    /// </summary>
    public ApiResponse Send(HttpMethod method, string url, object body, NameValueCollection headers, int? timeout = default)
    {
        HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
        
        httpRequest.Method = method.Method;
        // This is the same resolved value that SerializeBody returns as the JSON content type.
        httpRequest.Accept = StringResolver.ResolveString(194120958);
        if (timeout != null)
        {
            httpRequest.Timeout = timeout.Value;
            httpRequest.ReadWriteTimeout = timeout.Value;
        }

        if (this.GetAuthToken() != null)
        {
            httpRequest.Headers.Add(HttpRequestHeader.Authorization, this.GetAuthToken());
        }

        if (headers != null)
        {
            foreach (string key in headers.AllKeys)
            {
                // SingleOrDefault throws InvalidOperationException if a key holds more than one
                // value, so each per-call header must have exactly one value.
                string value = headers.GetValues(key).SingleOrDefault();
                httpRequest.Headers.Add(key, value);
            }
        }
        
        // These are added with Add, not assigned, so a name that is also in the per-call headers
        // is sent with both values.
        if (Headers != null)
        {
            foreach (KeyValuePair<string, string> header in this.Headers)
            {
                httpRequest.Headers.Add(header.Key, header.Value);
            }
        }
        
        string requestPayload = null;

        if (body != null)
        {
            string contentType;
            requestPayload = SerializeBody(body, out contentType);

            // ContentLength must be the UTF-8 byte count, not the character count, and must be set
            // before GetRequestStream. For example, "é" is one character but two bytes.
            var byteData = Encoding.UTF8.GetBytes(requestPayload);
            httpRequest.ContentLength = byteData.Length;
            httpRequest.ContentType = contentType;

            using (var stream = httpRequest.GetRequestStream())
            {
                stream.Write(byteData, 0, byteData.Length);
            }
        }

        // The response is not disposed here; ApiResponse takes it over, and ReadBody closes it.
        return new ApiResponse((HttpWebResponse)httpRequest.GetResponse());
    }
    
    public static string SerializeBody(object body, out string contentType)
    {
        if (body is NameValueCollection collection)
        {
            contentType = StringResolver.ResolveString(194120933);
            // A key whose GetValues is null adds nothing. Keys a=[1,2] and b=["x y"] encode to
            // "a=1&a=2&b=x+y".
            var data = string.Join("&", collection.AllKeys.SelectMany(k => (collection.GetValues(k) ?? new string[0]).Select(v => WebUtility.UrlEncode(k) + "=" + WebUtility.UrlEncode(v))));
            // If the encoded form matches this resolved value, it throws ArgumentException instead
            // of returning it.
            if (data == StringResolver.ResolveString(194120893)) throw new ArgumentException(StringResolver.ResolveString(194120774), StringResolver.ResolveString(194120826));
            return data;
        }

        // With this resolver, an object with FolderId = 5 and Name = null serializes as
        // {"folderId":5}. Property names become camelCase, and null properties are left out.
        var serializerSettings = new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver
            {
                NamingStrategy = new CamelCaseNamingStrategy()
            },
            NullValueHandling = NullValueHandling.Ignore
        };

        contentType = StringResolver.ResolveString(194120958);
        return JsonConvert.SerializeObject(body, serializerSettings);
    }
    
    public sealed class ApiResponse
    {
        private readonly HttpWebResponse httpWebResponse;

        public ApiResponse(HttpWebResponse httpWebResponse)
        {
            this.httpWebResponse = httpWebResponse;
        }

        public bool IsSuccessStatus()
        {
            var statusCode = (int)this.httpWebResponse.StatusCode;
            // This holds only for 200 to 299. A 204 is handled in ReadBody before this check.
            return statusCode >= 200 && statusCode < 300;
        }

        public string ReadBody()
        {
            // A 204 has no body to read, so the response is closed and null is returned.
            if (this.httpWebResponse.StatusCode == HttpStatusCode.NoContent)
            {
                this.httpWebResponse.Close();
                return null;
            }

            string result = null;

            using (var stream = this.httpWebResponse.GetResponseStream())
            using (var reader = new StreamReader(stream))
            {
                result = reader.ReadToEnd();
            }

            // The body is read before the status check so that the server's error text becomes the
            // WebException message.
            if (!this.IsSuccessStatus())
                throw new WebException(result);

            return result;
        }
    }
}
