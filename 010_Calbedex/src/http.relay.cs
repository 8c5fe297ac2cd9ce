using System;
using System.Net;
using System.Collections.Generic;
using System.Linq;
#pragma warning disable CS3002 // Return type is not CLS-compliant

/// <summary>
/// A simple http client which downloads strings and caches the results.
/// The usage is very easy:
/// CachedDownloader client = new CachedDownloader();
/// string result = client.Download(url);
/// </summary>

