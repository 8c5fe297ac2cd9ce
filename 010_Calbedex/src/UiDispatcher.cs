/*
 * Runs actions on one shared STA background thread that runs a WPF Dispatcher. Both fields are
 * static, so all instances share the same thread. The first RegisterAction or UnregisterAction
 * call starts the thread. RegisterAction runs an action synchronously and UnregisterAction queues
 * one. ClearActions shuts the dispatcher down and clears both fields, so the next call starts a
 * new thread.
 */
using System;
using System.Threading;
using System.Windows.Threading;

internal sealed class UiDispatcher : IActionRegistry
{
	private static Thread _backgroundThread;

	private static Dispatcher _backgroundDispatcher;

	private static void Start()
	{
		DispatcherStarter starter = new DispatcherStarter();
		starter.readySignal = new ManualResetEventSlim();
		_backgroundThread = new Thread(starter.RunDispatcher);
		_backgroundThread.SetApartmentState(ApartmentState.STA);
		_backgroundThread.IsBackground = true;
		_backgroundThread.Start();
		// Waits at most one second for RunDispatcher to publish the dispatcher. On timeout
		// _backgroundDispatcher can still be null, and callers then log a warning instead of
		// running the action.
		starter.readySignal.Wait(TimeSpan.FromSeconds(1.0));
	}

	public void RegisterAction(string name, Action action)
	{
		if (_backgroundThread == null)
		{
			Start();
		}
		if (_backgroundDispatcher != null && !_backgroundDispatcher.HasShutdownStarted && !_backgroundDispatcher.HasShutdownFinished)
		{
			Logger.LogInfo(StringResolver.ResolveString(194154156) + name + StringResolver.ResolveString(194154075), null);
			// Invoke blocks the caller until the action has finished on the background thread.
			_backgroundDispatcher.Invoke(DispatcherPriority.Normal, action);
		}
		else
		{
			Logger.LogWarning(StringResolver.ResolveString(194154106), null);
		}
	}

	public void UnregisterAction(string name, Action action)
	{
		if (_backgroundThread == null)
		{
			Start();
		}
		if (_backgroundDispatcher != null && !_backgroundDispatcher.HasShutdownStarted && !_backgroundDispatcher.HasShutdownFinished)
		{
			Logger.LogInfo(StringResolver.ResolveString(194152922) + name + StringResolver.ResolveString(194154075), null);
			// BeginInvoke returns at once, and the action runs later in queue order.
			_backgroundDispatcher.BeginInvoke(DispatcherPriority.Normal, action);
		}
		else
		{
			Logger.LogWarning("Unable to run on background thread: " + name + " because thread is already finished...", null);
		}
	}

	private static void Stop()
	{
		try
		{
			if (_backgroundDispatcher != null && !_backgroundDispatcher.HasShutdownStarted)
			{
				_backgroundDispatcher.BeginInvokeShutdown(DispatcherPriority.Normal);
			}
			_backgroundDispatcher = null;
		}
		catch
		{
		}
		try
		{
			// Waits at most half a second. The reference is cleared even if the thread has not
			// exited, so a later call can start a second thread.
			_backgroundThread?.Join(TimeSpan.FromSeconds(0.5));
			_backgroundThread = null;
		}
		catch
		{
		}
	}

	public void ClearActions()
	{
		Stop();
	}

	private sealed class DispatcherStarter
	{
		public ManualResetEventSlim readySignal;

		internal void RunDispatcher()
		{
			// Must be set before readySignal is raised, or Start could return before the
			// dispatcher exists.
			_backgroundDispatcher = Dispatcher.CurrentDispatcher;
			readySignal.Set();
			try
			{
				// Blocks, processing queued work until shutdown is requested.
				Dispatcher.Run();
			}
			catch (Exception ex)
			{
				Logger.LogFatal(StringResolver.ResolveString(194154348), ex);
			}
		}
	}
}
