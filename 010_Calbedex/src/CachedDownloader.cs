using System;
using System.Net;
using System.Collections.Generic;
using System.Linq;

internal sealed class CachedDownloader : IDisposable
{
    /// <summary>
    /// One client per downloader is created lazily and reused, while the cache is static and shared
    /// by all instances.
    /// </summary>
    private WebClient _webClient;
    int _timeout_ms;

    public CachedDownloader(int timeout_ms = 10000)
    {
        this._timeout_ms = timeout_ms;
    }

    // Cache the downloaded data
    static Dictionary<string, CacheEntry> _cache = new Dictionary<string, CacheEntry>();

    /// <summary>
    /// Counts inserts since the last size check; shared by all instances and guarded by the cache
    /// lock.
    /// </summary>
    static int cacheCount = 0;

    /// <summary>
    /// Dispose the webClient if it is non-null.
    /// </summary>
    public void Dispose()
    {
        if (_webClient != null)
        {
            _webClient.Dispose(); _webClient = null;
        }
    }

    /// <summary>
    /// Returns the response of a given Url, from the cache when possible.
    /// Responses shorter than 50000 characters are cached.
    /// Every 500 new entries, if the cache holds more than 20000000 characters,
    /// the largest entries are removed until it holds less than half of that.
    /// </summary>
    /// <param name="url">The URL to download.</param>
    /// <returns>The result as a string.</returns>
    public string Download(string url)
    {
        // The lock covers only the cache lookup and client creation; the download runs outside it
        // so slow requests do not block cache hits.
        lock (_cache)
        {
            CacheEntry entry;
            if (_cache.TryGetValue(url, out entry))
            { // cache hit.
                entry.LastAccess = DateTime.Now;
                return entry.Content;
            }
            if (_webClient == null)
            {
                _webClient = new TimeoutWebClient(_timeout_ms);
            }
        }
        // Two threads missing the same URL both download it, and the later write replaces the
        // earlier entry.
        string result = _webClient.DownloadString(url);
        // Responses of 50000 characters or more are returned but never cached.
        if ((result != null) && (result.Length < 50000))
        {
            lock (_cache)
            {
                _cache[url] = new CacheEntry { LastAccess = DateTime.Now, Content = result };
                // The post-increment means the size check runs on the 502nd insert after each
                // reset, not the 500th.
                if (cacheCount++ > 500)
                {
                    cacheCount = 0; // reset.
                    int totalSize = _cache.Sum(x => x.Value.Content.Length);
                    int cacheLimit = 20000000;

                    if (totalSize > cacheLimit)
                    {
                        // Removal stops as soon as the total falls below 10000000 characters, so
                        // small entries survive; LastAccess is not used in choosing what to
                        // remove.
                        foreach (var fetched in _cache.OrderByDescending(x => x.Value.Content.Length))
                        { // clear largest entries first
                            _cache.Remove(fetched.Key);
                            totalSize -= fetched.Value.Content.Length;
                            if (totalSize < cacheLimit / 2) { break; }
                        }
                    }
                }
            }
        }
        return result;
    }


    /// <summary>
    /// WebClient with timeout.
    /// </summary>
    private sealed class TimeoutWebClient : WebClient
    {
        public TimeoutWebClient(int timeout)
        {
            this._timeout = timeout;
        }
        private int _timeout;
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest result = base.GetWebRequest(address);
            // The timeout is in milliseconds and applies to each request this client creates.
            result.Timeout = this._timeout;
            return result;
        }
    }

    /// <summary>
    /// Cached result from a request.
    /// </summary>
    private sealed class CacheEntry
    {
        public DateTime LastAccess;
        public string Content;
    }
}
