/*
 * Turns calls on a derived client service into InvocationRecord entries on a shared request queue,
 * once Initialize has bound the request and response queues. SendRequest enqueues a record tagged
 * with a fresh id, blocks on the response queue, parses the returned JSON and checks that it
 * answers the same id. SendNotification only enqueues and returns at once.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public abstract class ClientServiceBase
{
	private bool initialized;

	private BlockingCollection<InvocationRecord> requests;

	private BlockingCollection<ConnectionInfo> responses;

	private TimeSpan timeout = TimeSpan.FromMinutes(5.0);

	public abstract string ClientServiceNamespace { get; }

	internal void Initialize(BlockingCollection<InvocationRecord> requestQueue, BlockingCollection<ConnectionInfo> responseQueue)
	{
		// Initialize may run only once; a second call throws instead of replacing the queues.
		if (initialized)
		{
			throw new Exception(StringResolver.ResolveString(194218492));
		}
		requests = requestQueue;
		responses = responseQueue;
		initialized = true;
	}

	/// <summary>
	/// Keeps the first 10 characters of a GUID string, so an id looks like "3f2a9c1b-7", with the
	/// first hyphen included.
	/// </summary>
	private string NewRequestId()
	{
		return Guid.NewGuid().ToString().Substring(0, 10);
	}

	protected ReturnType SendRequest<ReturnType>(MethodBase method, object[] arguments)
	{
		string id = NewRequestId();
		InvocationRecord record = new InvocationRecord
		{
			TypeName = ClientServiceNamespace,
			MethodName = id,
			Method = method,
			Arguments = arguments,
			IsAsync = false
		};
		// If Initialize has not run, requests is still null and this Add throws
		// NullReferenceException.
		requests.Add(record);
		if (!responses.TryTake(out var response, timeout))
		{
			throw new TimeoutException(string.Format(StringResolver.ResolveString(194218225), method.Name, timeout.TotalSeconds));
		}
		JObject document = JObject.Parse(response.Url);
		// The response carries the request id in Path and its JSON body in Url; a response for any
		// other id is rejected here.
		if (id != response.Path)
		{
			throw new Exception(StringResolver.ResolveString(194218381));
		}
		ReturnType result = document.Value<JToken>(StringResolver.ResolveString(194218251)).ToObject<ReturnType>();
		string error = document.Value<JToken>(StringResolver.ResolveString(194218296)).ToObject<string>();
		// Only a null result with a non-null error becomes an exception; a null result with no
		// error yields default(ReturnType).
		if (result == null && error != null)
		{
			throw new Exception(StringResolver.ResolveString(194218284) + method.Name + StringResolver.ResolveString(194218188) + error + StringResolver.ResolveString(194142026));
		}
		if (result != null)
		{
			return result;
		}
		return default(ReturnType);
	}

	protected void SendNotification(MethodBase method, object[] arguments)
	{
		string id = NewRequestId();
		InvocationRecord record = new InvocationRecord
		{
			TypeName = ClientServiceNamespace,
			MethodName = id,
			Method = method,
			Arguments = arguments,
			IsAsync = true
		};
		requests.Add(record);
	}
}
