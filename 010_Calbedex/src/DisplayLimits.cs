using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;
using Microsoft.Win32;

internal sealed partial class HttpDownloader : IDisposable
{
    public int Timeout = 10000;
    private HttpClient client = new HttpClient
    {
        DefaultRequestHeaders =
        {
            CacheControl = new System.Net.Http.Headers.CacheControlHeaderValue
            {
                NoCache = true
            }
        }
    };

    public HttpDownloader()
    {
        client.DefaultRequestHeaders.TryAddWithoutValidation(StringResolver.ResolveString(194200078), StringResolver.ResolveString(194200127));
    }

    public void Dispose()
    {
        client?.Dispose();
        client = null;
    }

    public void CancelAll()
    {
        while (client == null)
            throw new Exception(StringResolver.ResolveString(194200111));
        client.CancelPendingRequests();
    }

    private Exception UnwrapException(Exception exception)
    {
        var aggregateException = exception as AggregateException;
        if (aggregateException != null)
            return aggregateException.Flatten();
        var innerException = exception.InnerException;
        if (innerException != null)
            return innerException;
        return exception;
    }
    public WaitHandle DownloadBatch(IEnumerable<string> addresses, bool disposeStreams, Action<MemoryStream[]> success,
        Action<Exception> error)
    {
        if (client == null) throw new Exception(StringResolver.ResolveString(194200111));

        var count = addresses.Count();
        var streams = new MemoryStream[count];
        var countLock = new object();

        var errorCalled = false;
        var remaining = count;
        var waitEvent = new EventWaitHandle(false, EventResetMode.ManualReset);

        var i = 0;
        foreach (var currentAddress in addresses)
        {
            var j = i++;
            var currentLocalAddress = currentAddress;

            client.GetByteArrayAsync(currentLocalAddress).ContinueWith(t =>
            {
                try
                {
                    if (t.Exception != null)
                        throw UnwrapException(t.Exception);
                    if (!errorCalled)
                    {
                        var result = t.Result;
                        streams[j] = new MemoryStream(result);
                    }
                }
                catch (Exception e)
                {
                    lock (countLock)
                    {
                        if (!errorCalled)
                        {
                            errorCalled = true;
                            try
                            {
                                error?.Invoke(e.InnerException ?? e);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                finally
                {
                    if (Interlocked.Decrement(ref remaining) == 0)
                    {
                        if (!errorCalled)
                            try
                            {
                                success(streams);
                            }
                            catch (Exception e)
                            {
                                error?.Invoke(e.InnerException ?? e);
                            }

                        waitEvent.Set();
                        if (disposeStreams)
                            foreach (var stream in streams)
                                stream?.Dispose();
                    }
                }
            });
        }

        return waitEvent;
    }

    public WaitHandle DownloadBatch(string addresses, bool disposeStreams, Action<MemoryStream> success,
        Action<Exception> error)
    {
        return DownloadBatch(new[] { addresses },
            disposeStreams, arr => success(arr[0]), error);
    }

    public System.Threading.Tasks.Task DownloadStreamAsync(string address, Action<Stream> success,
        Action<Exception> error, int retryCount)
    {
        if (client == null) throw new Exception(StringResolver.ResolveString(194200111));

        return client.GetStreamAsync(address).ContinueWith(t =>
        {
            var shouldRetry = true;
            try
            {
                if (t.Exception != null)
                    throw UnwrapException(t.Exception);
                var stream = t.Result;
                try
                {
                    shouldRetry = false;
                    success(stream);
                }
                catch (RetryException)
                {
                    shouldRetry = true;
                    throw;
                }
                stream.Dispose();
            }
            catch (Exception e)
            {
                try
                {
                    if (retryCount > 0 & shouldRetry)
                    {
                        System.Threading.Tasks.Task.Delay(1000).Wait();
                        DownloadStreamAsync(address, success, error, retryCount - 1);
                    }
                    else
                    {
                        error?.Invoke(e);
                    }
                }
                catch
                {
                }
            }
        });
    }
}

internal sealed class AgentList : ValidatorBase<Agent>
{
    [Serializable]
    private sealed class Selectors
    {
        public static Func<Agent, bool> IdleFilter;

        public static Func<Agent, string> LabelFormatter;

        public static readonly Selectors Instance = new Selectors();

        internal bool IsIdle(Agent agent)
        {
            if (agent.wnc != null)
                return false;
            return agent.wmz == 0;
        }

        internal string BuildLabel(Agent agent)
        {
            return StringResolver.ResolveString(194169567) + agent.wmu + StringResolver.ResolveString(194169540);
        }
    }
}
internal sealed class DefaultNameProvider : ApiClientBase, IRecordResolver
{
    [System.Runtime.CompilerServices.SpecialName]
    public override string EndpointPath()
    {
        return StringResolver.ResolveString(194231780);
    }
}
