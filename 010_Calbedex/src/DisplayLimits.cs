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

public sealed class DisplayLimits : App.Export.SettingsBase2
{
	public static int MaxWindowHeight = (int)Math.Floor(SystemParameters.PrimaryScreenHeight * 0.9);
	public static int MaxWindowWidth = (int)Math.Floor(SystemParameters.PrimaryScreenWidth * 0.9);
}
[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal class ApiException2 : Exception
{
    private int statusCode;
    private string response;
    private System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers;

    public ApiException2(string message, int statusCode, string response, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers, System.Exception innerException)
        : base(message + StringResolver.ResolveString(194192293) + statusCode.ToString() + StringResolver.ResolveString(194192214) + (response == null ? StringResolver.ResolveString(194192193) : response.Substring(0, response.Length >= 512 ? 512 : response.Length)), innerException)
    {
        SetStatusCode(statusCode);
        SetResponseBody(response);
        SetHeaders(headers);
    }

    public int GetStatusCode()
    {
        return statusCode;
    }

    private void SetStatusCode(int value)
    {
        statusCode = value;
    }

    public string GetResponseBody()
    {
        return response;
    }

    private void SetResponseBody(string value)
    {
        response = value;
    }

    public System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> GetHeaders()
    {
        return headers;
    }

    private void SetHeaders(System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> value)
    {
        headers = value;
    }

    public override string ToString()
    {
        return string.Format(StringResolver.ResolveString(194192246), GetResponseBody(), base.ToString());
    }

}
public static partial class WebView2Installer
{
    private static string RegistryPathBuildA = StringResolver.ResolveString(194218591);
    private static string RegistryPathBuildB = StringResolver.ResolveString(194218558);

    public static bool IsRuntimeInstalled()
    {
        RegistryKey buildB = null;
        bool found = false;
        using (RegistryKey buildA = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
        {
            buildB = buildA.OpenSubKey(RegistryPathBuildA);
            try
            {
                found = !(buildB == null) && buildB.GetValue(StringResolver.ResolveString(194229737)) != null &&
                        buildB.GetValue(StringResolver.ResolveString(194229737)).ToString() != string.Empty;
            }
            finally
            {
                buildB?.Dispose();
            }
        }

        if (!found)
            using (RegistryKey buildA = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64))
            using (var buildB1 = buildA.OpenSubKey(RegistryPathBuildB))
            {
                found = !(buildB1 == null) && buildB1.GetValue(StringResolver.ResolveString(194229737)) != null &&
                        buildB1.GetValue(StringResolver.ResolveString(194229737)).ToString() != string.Empty;
            }

        if (!found)
            try
            {
                Microsoft.Web.WebView2.Core.CoreWebView2Environment.GetAvailableBrowserVersionString();
                found = true;
            }
            catch (Exception)
            {
                found = false;
            }

        return found;
    }

    public static bool DownloadAndRunInstaller(Action<string, Exception> errorCallback)
    {
        int tempRandValue;
        string tempWebView2Filepath;
        WebClient wc;
        try
        {
            var tempFolder = Path.GetTempPath();

            var webView2filename = StringResolver.ResolveString(194229730);

            var randomBytes = new byte[4];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(randomBytes);
            tempRandValue = 100000 + (int)(BitConverter.ToUInt32(randomBytes, 0) % 900000);
            tempWebView2Filepath = tempFolder + webView2filename + tempRandValue + StringResolver.ResolveString(194229640);

            wc = new WebClient();

            int exitCode;
            try
            {
                try
                {
                    try
                    {
                        var installerData = wc.DownloadData(new Uri(StringResolver.ResolveString(194229635)));
                        using (var output = new FileStream(tempWebView2Filepath, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                        {
                            output.Write(installerData, 0, installerData.Length);
                            output.Flush(true);
                        }

                        using (new FileStream(tempWebView2Filepath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            var proc = Process.Start(new ProcessStartInfo
                            {
                                UseShellExecute = true,
                                FileName = tempWebView2Filepath
                            });
                            proc.WaitForExit();

                            exitCode = proc.ExitCode;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new InstallerException(StringResolver.ResolveString(194229579), ex);
                    }
                }
                finally
                {
                    if (File.Exists(tempWebView2Filepath))
                        File.Delete(tempWebView2Filepath);
                }
            }
            finally
            {
                wc.Dispose();
            }

            if (!IsRuntimeInstalled())
            {
                OpenWebView2GetWebpage();
                var fmt = string.Format(StringResolver.ResolveString(194229611), exitCode);
                errorCallback(StringResolver.ResolveString(194229529) + fmt, null);
                return false;
            }
        }
        catch (InstallerException e)
        {
            errorCallback(StringResolver.ResolveString(194229467) + e.InnerException?.Message + StringResolver.ResolveString(194229477), e);
            OpenWebView2GetWebpage();
            return false;
        }
        catch (Exception e)
        {
            errorCallback(StringResolver.ResolveString(194229380) + e.Message, e);
            return false;
        }

        return true;
    }

    private static void OpenWebView2GetWebpage()
    {
        var proc = Process.Start(new ProcessStartInfo
        {
            FileName = StringResolver.ResolveString(194229331),
            UseShellExecute = true
        });
    }
}
internal sealed class DisposeGuard : IDisposable
{
	public ICursor Resource;
	public int Retries;
	public void Dispose()
	{
		if (!Resource.IsEmpty())
			Resource.Dispose();
	}
}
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

internal sealed class Triangle
{
	private ModelItem2 first;
	private ModelItem2 second;
	private ModelItem2 third;
	private int index;

	public Triangle(ModelItem2 first, ModelItem2 second, ModelItem2 third, int index = 0)
	{
		if (first == null || second == null || third == null)
			throw new NullReferenceException(StringResolver.ResolveString(194202157));
		this.first = first;
		this.second = second;
		this.third = third;
		first.AddLink(this);
		second.AddLink(this);
		third.AddLink(this);
		this.index = index;
	}

	public void Detach()
	{
		first.RemoveLink(this);
		second.RemoveLink(this);
		third.RemoveLink(this);
	}

	public ModelItem2 GetFirst()
	{
		return first;
	}

	public ModelItem2 GetSecond()
	{
		return second;
	}

	public ModelItem2 GetThird()
	{
		return third;
	}

	public int GetIndex()
	{
		return index;
	}

	public void SetFirst(ModelItem2 value)
	{
		first.RemoveLink(this);
		first = value;
		first.AddLink(this);
	}

	public void SetSecond(ModelItem2 value)
	{
		second.RemoveLink(this);
		second = value;
		second.AddLink(this);
	}

	public void SetThird(ModelItem2 value)
	{
		third.RemoveLink(this);
		third = value;
		third.AddLink(this);
	}

	public bool HasDuplicateVertex()
	{
		if (first == second)
		{
			return true;
		}
		if (first == third)
		{
			return true;
		}
		return second == third;
	}

	public Vector33 ComputeNormal()
	{
		return Vector33.idt(second.GetRoot() - first.GetRoot(), third.GetRoot() - first.GetRoot());
	}

	public double ComputeArea()
	{
		return ComputeNormal().idp() / 2.0;
	}

	public bool ContainsEdge(SpacingValidator edge)
	{
		if (edge.GetStartNode() == first)
			return edge.GetEndNode() == second;
		if (edge.GetStartNode() == second)
			return edge.GetEndNode() == third;
		return edge.GetStartNode() == third && edge.GetEndNode() == first;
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
