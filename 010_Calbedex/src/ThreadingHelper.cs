/*
 * Runs work on a captured synchronization context and starts raw threads. CaptureContext must run
 * first, on the thread whose context is wanted; every Send and Post uses the stored field and
 * throws NullReferenceException while it is null. The Send overloads block until the callback has
 * run and rethrow any exception it raised on the calling thread, keeping the original stack trace.
 * Post only queues the callback and returns without waiting.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;

internal static class ThreadingHelper
{
    private static SynchronizationContext mainContext;
    private static Mutex stopExecute = new Mutex(false);

    public static void CaptureContext()
    {
        mainContext = SynchronizationContext.Current;
    }

    public static void SendAndReleaseMutex()
    {
        Action release;
        release = () =>
        {
            // ReleaseMutex throws unless called on the thread that owns the mutex, so the release
            // runs on the captured context's thread.
            stopExecute.ReleaseMutex();
        };
        Send(release, null);
    }

    public static void Send(Action action, object state)
    {
        ExceptionDispatchInfo errorInfo = null;
        mainContext.Send(_ =>
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // The exception is stored instead of propagating through the context; it is
                // rethrown below, after Send returns.
                errorInfo = ExceptionDispatchInfo.Capture(ex);
            }
        }, state);
        if (errorInfo != null)
            errorInfo.Throw();
    }

    public static void Send(Action<object> action, object state)
    {
        ExceptionDispatchInfo errorInfo = null;
        mainContext.Send(state1 =>
        {
            try
            {
                action(state1);
            }
            catch (Exception ex)
            {
                errorInfo = ExceptionDispatchInfo.Capture(ex);
            }
        }, state);
        if (errorInfo != null)
            errorInfo.Throw();
    }

    public static T Send<T>(Func<T> func)
    {
        T local = default(T);
        Exception error = null;
        mainContext.Send(_ =>
        {
            try
            {
                local = func();
            }
            catch (Exception ex)
            {
                // The raw exception is kept and wrapped after Send returns, so the rethrow keeps
                // the stack from inside func.
                error = ex;
            }
        }, null);
        if (error != null)
            ExceptionDispatchInfo.Capture(error).Throw();
        return local;
    }

    public static void Post(Action<object> action, object state)
    {
        // Because Post does not wait, an exception from action surfaces on the context's thread,
        // not the caller's.
        SendOrPostCallback code = new SendOrPostCallback(action.Invoke);
        mainContext.Post(code, state);
    }

    public static void RunOnNewThread(Action action)
    {
        // A foreground thread, which keeps the process alive until action returns.
        new Thread(() => action()).Start();
    }

    public static void RunOnStaThread(Action action)
    {
        Thread thread = new Thread(() => action());
        // The apartment state must be set before Start.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    public static void RunInBackground(Action action)
    {
        new Thread(() => action())
        {
            // A background thread does not keep the process alive at exit.
            IsBackground = true
        }.Start();
    }
}
