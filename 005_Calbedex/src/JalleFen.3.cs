/*
 * ItemSet keeps a dirty flag, a list of field definitions and a list of file records, and looks up
 * an item's priority by matching its context against an id. ApiClient sends one blocking
 * HttpWebRequest per call. The request gets the method, an Accept header, an optional timeout, the
 * auth token, the per-call headers and then the default headers. Any body is encoded as a form or
 * as JSON before the request is sent. The response is wrapped in ApiResponse, which reads the body
 * as text and throws a WebException when the status is outside 2xx.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

public sealed class ItemSet : BoxStatusData
{
    private bool isDirty;

    private List<IFieldDefinition> items;

    private List<BoxFileInfo> records;

    public bool GetIsDirty() {
        return isDirty;
    }

    public void SetIsDirty(bool value) {
        isDirty = value;
    }

    public List<IFieldDefinition> GetItems() {
        return items;
    }

    public void SetItems(List<IFieldDefinition> value) {
        items = value;
    }

    public List<BoxFileInfo> GetRecords() {
        return records;
    }

    public void SetRecords(List<BoxFileInfo> value) {
        records = value;
    }

    /// <summary>
    /// Returns the same list that SetItems stored, not a copy.
    /// </summary>
    public List<IFieldDefinition> GetItemSnapshot() {
        return GetItems();
    }

    /// <summary>
    /// Finds the first item whose context equals id, casts it to ItemRecord and returns its
    /// priority. For example, with items of context 3 and 7, id 7 gives that item's priority and id
    /// 9 gives -1.
    /// </summary>
    public int GetPriorityFor(EntityId id) {
        IdFilter filter = new IdFilter();
        filter.key = id;
        return ((ItemRecord)GetItems().FirstOrDefault(filter.MatchesId))?.GetPriority() ?? -1;
    }

    public bool HasChanges() {
        return GetIsDirty();
    }

    public List<IPropertySelection> GetRecordList() {
        // Builds a new list, so changes to it do not alter the stored records. It throws if any
        // record does not implement IPropertySelection.
        return GetRecords().Cast<IPropertySelection>().ToList();
    }

    private sealed class IdFilter
    {
        public EntityId key;

        internal bool MatchesId(IFieldDefinition field)
        {
            // Both sides are converted to long, so the match is numeric.
            return (long)field.GetContext() == (long)key;
        }
    }
}

internal sealed class ApiClient
{
    private string authToken;

    private List<KeyValuePair<string, string>> defaultHeaders;

    public string GetAuthToken() {
        return authToken;
    }

    public void SetAuthToken(string value) {
        authToken = value;
    }

    public List<KeyValuePair<string, string>> GetDefaultHeaders() {
        return defaultHeaders;
    }

    public void SetDefaultHeaders(List<KeyValuePair<string, string>> value) {
        defaultHeaders = value;
    }

    public ApiClient.ApiResponse Get(string url, NameValueCollection headers) {
        return Send(HttpMethod.Get, url, null, headers, default(int?));
    }

    public ApiClient.ApiResponse Post(string url, object body, NameValueCollection headers) {
        return Send(HttpMethod.Post, url, body, headers, default(int?));
    }

    public ApiClient.ApiResponse Put(string url, object body, NameValueCollection headers) {
        return Send(HttpMethod.Put, url, body, headers, default(int?));
    }

    public ApiClient.ApiResponse Send(HttpMethod method, string url, object body, NameValueCollection headers, int? timeout) {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
        request.Method = method.Method;
        // The same cached string is used as the JSON content type in SerializeBody.
        request.Accept = ResourceStringCache.GetString(-1250839000);
        if (timeout.HasValue) {
            request.Timeout = timeout.Value;
            request.ReadWriteTimeout = timeout.Value;
        }
        if (GetAuthToken() != null) {
            request.Headers.Add(HttpRequestHeader.Authorization, GetAuthToken());
        }
        if (headers != null) {
            foreach (string key in headers.AllKeys) {
                // SingleOrDefault throws when a key carries more than one value.
                string value = headers.GetValues(key).SingleOrDefault();
                request.Headers.Add(key, value);
            }
        }
        // Default headers are added after the per-call headers, so both sets go on the request.
        if (GetDefaultHeaders() != null) {
            foreach (KeyValuePair<string, string> header in GetDefaultHeaders()) {
                request.Headers.Add(header.Key, header.Value);
            }
        }
        if (body != null) {
            string contentType;
            string content = ApiClient.SerializeBody(body, out contentType);
            // ContentLength counts UTF-8 bytes, not characters. Text with one two-byte character
            // and three ASCII characters has a length of 5. It must be set before the request
            // stream is opened.
            byte[] data = Encoding.UTF8.GetBytes(content);
            request.ContentLength = (long)data.Length;
            request.ContentType = contentType;
            using (Stream stream = request.GetRequestStream()) {
                stream.Write(data, 0, data.Length);
            }
        }
        // The HttpWebResponse is not closed here. ReadContent releases it by closing the response
        // or disposing its stream.
        return new ApiClient.ApiResponse((HttpWebResponse)request.GetResponse());
    }

    public static string SerializeBody(object body, out string contentType) {
        NameValueCollection form = body as NameValueCollection;
        if (form != null) {
            contentType = ResourceStringCache.GetString(-1250838989);
            // Each value of a key becomes its own encoded pair, and a key with no values adds
            // nothing. For example, a=1, a=2 and b="x y" give "a=1&a=2&b=x+y".
            string content = string.Join("&", form.AllKeys.SelectMany(k => (form.GetValues(k) ?? new string[0]).Select(v => WebUtility.UrlEncode(k) + "=" + WebUtility.UrlEncode(v))));
            // When the joined form text equals this cached string, the body is rejected with
            // ArgumentException.
            if (content == ResourceStringCache.GetString(-1250838933)) {
                throw new ArgumentException(ResourceStringCache.GetString(-1250838896), ResourceStringCache.GetString(-1250838868));
            }
            return content;
        }
        // Null properties are left out and names are camel-cased, so a FirstName property is
        // written as "firstName".
        JsonSerializerSettings settings = new JsonSerializerSettings() {
            NullValueHandling = NullValueHandling.Ignore,
            ContractResolver = new DefaultContractResolver() {
                NamingStrategy = new CamelCaseNamingStrategy()
            }
        };
        contentType = ResourceStringCache.GetString(-1250839000);
        return JsonConvert.SerializeObject(body, settings);
    }

    public sealed class ApiResponse
    {
        private readonly HttpWebResponse response;

        public ApiResponse(HttpWebResponse response) {
            this.response = response;
        }

        public bool IsSuccess() {
            // Statuses 200 through 299 count as success.
            int status = (int)response.StatusCode;
            return status >= 200 && status < 300;
        }

        public string ReadContent() {
            // A 204 response is closed and gives null without being read.
            if (response.StatusCode == HttpStatusCode.NoContent) {
                response.Close();
                return null;
            }
            string content = null;
            using (Stream stream = response.GetResponseStream()) {
                using (StreamReader reader = new StreamReader(stream)) {
                    content = reader.ReadToEnd();
                }
            }
            // The body is read before the status check, so the error text becomes the exception
            // message.
            if (!IsSuccess()) {
                throw new WebException(content);
            }
            return content;
        }
    }
}
