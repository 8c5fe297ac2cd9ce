/*
 * Implements IWebViewWindow by forwarding to the static ServiceHost. The constructor hands
 * ServiceHost its logging callbacks and two relay handlers, and those relays pass each resize or
 * visibility notification on to listeners added through the Add methods. OpenWindow, CloseWindow
 * and GetCredentials pass this assembly, or its Location, to the host and to the credential
 * helper.
 */
using System;
using System.Reflection;
using System.Net;
using System.Threading;
using App;

public sealed class ServiceBridge : IWebViewWindow
{
	/// <summary>
	/// Multicast delegates that change only through compare-and-swap loops, so concurrent adds and
	/// removes are not lost.
	/// </summary>
	private EventHandler<TextEventArgs> resizeHandlers;
	private EventHandler<bool> visibilityHandlers;
	public ServiceBridge() : base()
	{
		// Assigns ServiceHost.vkl and vkm to the static logging methods and passes this instance's
		// relays to vlq and vls, so host notifications reach listeners added later.
		ServiceHost.vkl = new Action<string, Exception>(ServiceBridge.LogException);
		ServiceHost.vkm = new Action<string>(ServiceBridge.LogMessage);
		ServiceHost.vlq(new EventHandler<TextEventArgs>(this.OnResize));
		ServiceHost.vls(new EventHandler<bool>(this.OnVisibilityChanged));
	}
	private static void LogMessage(string message)
	{
		// Logger.dss gets the message with a null exception, and its return value is discarded.
		Logger.LogEntry entry = Logger.dss(message, null);
	}
	private static void LogError(string message, Exception exception)
	{
		// The three named exception types go to Logger.dst, and every other type goes to
		// Logger.dsw.
		if (exception is RecoverableException || exception is TransientException || exception is CriticalException)
		{
			Logger.dst(message, exception);
			return;
		}
		Logger.dsw(message, exception);
	}
	private static void LogException(string message, Exception exception)
	{
		// Inner exceptions are logged first, each with its outer exception's Message. For A
		// wrapping B wrapping C, the calls are (B.Message, C), then (A.Message, B), then (message,
		// A).
		if (exception.InnerException != null) {
			ServiceBridge.LogException(exception.Message, exception.InnerException);
		}
		ServiceBridge.LogError(message, exception);
	}
	[System.Runtime.CompilerServices.SpecialName]
	public void AddResizeListener(EventHandler<TextEventArgs> handler)
	{
		// Reads the field, builds a combined delegate and stores it only if the field still holds
		// what was read. Otherwise another thread changed the field, and the loop retries with the
		// newer value.
		EventHandler<TextEventArgs> current = this.resizeHandlers;
		while (true) {
			EventHandler<TextEventArgs> previous = current;
			EventHandler<TextEventArgs> value = (EventHandler<TextEventArgs>)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange<EventHandler<TextEventArgs>>(ref this.resizeHandlers, value, previous);
			if ((object)current == previous) {
				break;
			}
		}
	}
	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveResizeListener(EventHandler<TextEventArgs> handler)
	{
		// Uses the same retry loop with Delegate.Remove; removing a handler that is not subscribed
		// leaves the list as it was.
		EventHandler<TextEventArgs> current = this.resizeHandlers;
		while (true) {
			EventHandler<TextEventArgs> previous = current;
			EventHandler<TextEventArgs> value = (EventHandler<TextEventArgs>)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange<EventHandler<TextEventArgs>>(ref this.resizeHandlers, value, previous);
			if ((object)current == previous) {
				break;
			}
		}
	}
	[System.Runtime.CompilerServices.SpecialName]
	public void AddVisibilityListener(EventHandler<bool> handler)
	{
		// Uses the same compare-and-swap pattern as the resize methods, applied to the visibility
		// delegate.
		EventHandler<bool> current = this.visibilityHandlers;
		while (true) {
			EventHandler<bool> previous = current;
			EventHandler<bool> value = (EventHandler<bool>)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange<EventHandler<bool>>(ref this.visibilityHandlers, value, previous);
			if ((object)current == previous) {
				break;
			}
		}
	}
	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveVisibilityListener(EventHandler<bool> handler)
	{
		EventHandler<bool> current = this.visibilityHandlers;
		while (true) {
			EventHandler<bool> previous = current;
			EventHandler<bool> value = (EventHandler<bool>)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange<EventHandler<bool>>(ref this.visibilityHandlers, value, previous);
			if ((object)current == previous) {
				break;
			}
		}
	}
	private void OnResize(object sender, TextEventArgs e)
	{
		// Calls every resize listener in the order added, with the host's sender and arguments,
		// and does nothing when none is registered.
		if (this.resizeHandlers != null) {
			this.resizeHandlers(sender, e);
		}
	}
	private void OnVisibilityChanged(object sender, bool visible)
	{
		if (this.visibilityHandlers != null) {
			this.visibilityHandlers(sender, visible);
		}
	}
	public TextEventArgs OpenWindow(string dataType, Func<string, string> jsOperation, IntPtr winHandle, string loginToken, Func<string, string> clientId)
	{
		// Passes every argument plus the assembly holding ServiceBridge to ServiceHost.vlx and
		// returns its result unchanged.
		return ServiceHost.vlx(dataType, jsOperation, winHandle, loginToken, clientId, Assembly.GetExecutingAssembly());
	}
	public void CloseWindow()
	{
		ServiceHost.vmj(Assembly.GetExecutingAssembly());
	}
	public NetworkCredential GetCredentials()
	{
		// Asks CredentialNative.ReadCredential for a Generic credential, passing this assembly's
		// file Location.
		return CredentialNative.ReadCredential(Assembly.GetExecutingAssembly().Location, CredentialNative.CredentialType.Generic);
	}
}
