/*
 * Blocks the calling thread until a task finishes by running its continuations on a private
 * single-threaded SynchronizationContext. Each RunSynchronously overload installs a fresh context
 * and posts a callback that awaits the task. It then pumps the queue on the current thread until a
 * done signal is dequeued, and restores the previous context afterwards. A failure in the task is
 * recorded on the context and thrown from the loop inside an AggregateException. ValueBox is a
 * mutable holder that converts implicitly to and from its value.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

internal static class TaskExtensions
{
    public static void RunSynchronously(this Task task)
    {
        SynchronizationContext previousContext = SynchronizationContext.Current;
        SingleThreadContext context = new SingleThreadContext();
        SynchronizationContext.SetSynchronizationContext(context);
        // The callback is queued, not run here. It starts when RunMessageLoop dequeues it, and
        // because this context is current, continuations after the await come back through the
        // same queue on this thread.
        context.Post(async _ =>
        {
            try
            {
                await task;
            }
            catch (Exception ex)
            {
                // The loop checks this error after each queued item runs, and that check is what
                // ends the blocking wait on failure.
                context.SetError(ex);
                throw;
            }
            finally
            {
                // Done is signalled through the queue, so the loop stops only after every item
                // queued before it has run.
                context.PostDoneSignal();
            }
        }, null);
        try
        {
            context.RunMessageLoop();
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(previousContext);
        }
    }

    public static T RunSynchronously<T>(this Task<T> task)
    {
        SynchronizationContext previousContext = SynchronizationContext.Current;
        SingleThreadContext context = new SingleThreadContext();
        SynchronizationContext.SetSynchronizationContext(context);
        // The posted callback assigns the result on this thread before its done signal is queued,
        // so it is set by the time the loop exits normally.
        T result = default(T);
        context.Post(async _ =>
        {
            try
            {
                result = await task;
            }
            catch (Exception ex)
            {
                context.SetError(ex);
                throw;
            }
            finally
            {
                context.PostDoneSignal();
            }
        }, null);
        try
        {
            context.RunMessageLoop();
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(previousContext);
        }
        return result;
    }

    private sealed class SingleThreadContext : SynchronizationContext
    {
        private bool done;
        private Exception error;
        /// <summary>
        /// Lets an idle loop sleep until Post adds work; each Set releases one wait.
        /// </summary>
        private readonly AutoResetEvent workItemsWaiting = new AutoResetEvent(false);
        /// <summary>
        /// Guarded by a lock because continuations can be posted from other threads, such as the
        /// one that completes the task.
        /// </summary>
        private readonly Queue<Tuple<SendOrPostCallback, object>> items = new Queue<Tuple<SendOrPostCallback, object>>();

        public Exception TakeError()
        {
            return error;
        }

        public void SetError(Exception exception)
        {
            error = exception;
        }

        public override void Send(SendOrPostCallback callback, object state)
        {
            // Synchronous Send is refused; work can only be queued with Post.
            throw new NotSupportedException(StringResolver.ResolveString(194219477));
        }

        public override void Post(SendOrPostCallback callback, object state)
        {
            lock (items)
            {
                items.Enqueue(Tuple.Create(callback, state));
            }
            workItemsWaiting.Set();
        }

        public void PostDoneSignal()
        {
            Post(MarkDone, null);
        }

        public void RunMessageLoop()
        {
            // Exits only after MarkDone has run from the queue; an error is thrown out of the loop
            // first, and the callers still restore their context in a finally block.
            while (!done)
            {
                Tuple<SendOrPostCallback, object> item = null;
                lock (items)
                {
                    if (items.Count > 0)
                    {
                        item = items.Dequeue();
                    }
                }
                if (item != null)
                {
                    item.Item1(item.Item2);
                    if (TakeError() != null)
                    {
                        throw new AggregateException(StringResolver.ResolveString(194219501), TakeError());
                    }
                }
                else
                {
                    workItemsWaiting.WaitOne();
                }
            }
        }

        /// <summary>
        /// Returns the same instance, so any copy still feeds this queue and loop.
        /// </summary>
        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        private void MarkDone(object state)
        {
            done = true;
        }
    }

    /// <summary>
    /// Each conversion from T creates a new box, while conversion back reads the current value.
    /// </summary>
    public sealed class ValueBox<T>
    {
        private T value;

        public ValueBox(T value)
        {
            SetValue(value);
        }

        public T GetValue()
        {
            return value;
        }

        public void SetValue(T value)
        {
            this.value = value;
        }

        public static implicit operator T(ValueBox<T> box)
        {
            return box.GetValue();
        }

        public static implicit operator ValueBox<T>(T value)
        {
            return new ValueBox<T>(value);
        }
    }
}
