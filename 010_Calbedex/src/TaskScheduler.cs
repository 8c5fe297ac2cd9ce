/*
 * Runs actions on tasks in two layers. A static layer keeps unstarted tasks in a process-wide
 * queue and starts them while its running count is under the MaxRunnigTasks cap. An instance layer
 * hands each action to that static layer, blocks the submitting thread while its thread or task
 * limit is reached, and records the tasks so WaitAll can wait for them. ForRange and ForEach
 * create a temporary instance, enqueue every item, and wait for all of them before returning.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.Concurrent;

internal sealed class TaskScheduler
{
    private bool _debug;
    private int _maxThreads;
    public TaskScheduler(bool debug = false, int maxThreads = int.MaxValue)
    {
        _debug = debug;
        _maxThreads = maxThreads;
    }
    private List<Task> tasks = new List<Task>();
    private int curThreads = 0;
    private int curTasks = 0;
    private int maxTasks = int.MaxValue;
    private AutoResetEvent done = new AutoResetEvent(false);
    /// <summary>
    /// The cap and the queue are static, so every instance and every caller in the process shares
    /// them.
    /// </summary>
    private static int MaxRunnigTasks = 5;
    private static ConcurrentQueue<Task> _queue = new ConcurrentQueue<Task>();
    private static int _runningCount = 0;
    public static int GetMaxParallelism() { return MaxRunnigTasks; }
    public static void SetMaxParallelism(int value) { MaxRunnigTasks = value; }
    private static void CheckTasks()
    {
        // Starts queued tasks until the running count reaches the cap or the queue is empty; this
        // runs on each enqueue and again as each task begins.
        while (_runningCount < GetMaxParallelism() && _queue.TryDequeue(out var task))
        {
            Interlocked.Increment(ref _runningCount);
            task.Start();
        }
    }
    public static Task RunAsTask(Action action)
    {
        Task task = new Task(() => {
            // The slot is freed as soon as the body begins, before action runs, and the next
            // queued task is started, so the cap limits tasks started but not yet executing rather
            // than actions in progress.
            Interlocked.Decrement(ref _runningCount);
            CheckTasks();
            action();
        }, TaskCreationOptions.DenyChildAttach);
        _queue.Enqueue(task);
        TaskScheduler.CheckTasks();
        return task;
    }
    public static Task RunAsTask<T>(Action<T> action, T obj) => TaskScheduler.RunAsTask(() => action(obj));
    public static void ForRange(int start, int end, Action<int> action) => TaskScheduler.ForRangeWithLimit(start, end, int.MaxValue, action);
    /// <summary>
    /// maxThreads becomes the instance's queue limit, so at most that many actions are in flight
    /// and the loop blocks until one ends; start 0, end 10, limit 2 runs indices 0 to 9 no more
    /// than two at a time. If end is not above start, nothing is enqueued.
    /// </summary>
    public static void ForRangeWithLimit(int start, int end, int maxThreads, Action<int> action)
    {
        var cx = new TaskScheduler(false, int.MaxValue);
        cx.SetQueueLimit(maxThreads);
        for (var i = start; i < end; i++) cx.EnqueueWithArgument(action, i);
        cx.WaitAll(0);
    }
    public static void ForEach<TSource>(IEnumerable<TSource> source, Action<TSource> body) => TaskScheduler.ForEachWithLimit(source, int.MaxValue, body);
    public static void ForEachWithLimit<TSource>(IEnumerable<TSource> source, int maxThreads, Action<TSource> body)
    {
        var curValue = default(TSource);
        var cx = new TaskScheduler(false, int.MaxValue);
        cx.SetQueueLimit(maxThreads);
        foreach (var value in source)
        {
            curValue = value;
            cx.EnqueueWithArgument(body, curValue);
        }
        cx.WaitAll(0);
    }
    public int GetQueueLimit() { return maxTasks; }
    public void SetQueueLimit(int value) { maxTasks = value; }
    private void RunTask(Action action)
    {
        // Debug mode runs the action inline and queues nothing. Otherwise the loop below waits on
        // done until both counters are under their limits; done is set only for a finite limit,
        // since an infinite one is never reached.
        if (_debug) { action(); return; }
        while (curThreads >= _maxThreads || curTasks >= GetQueueLimit()) done.WaitOne();
        Interlocked.Increment(ref curThreads);
        Interlocked.Increment(ref curTasks);
        tasks.Add(RunAsTask(() =>
        {
            // curThreads counts actions handed over but not yet begun and drops as the body
            // starts; curTasks drops only after the action ends, even when it throws.
            Interlocked.Decrement(ref curThreads);
            if (_maxThreads != int.MaxValue)
                done.Set();
            try { action(); }
            finally
            {
                Interlocked.Decrement(ref curTasks);
                if (GetQueueLimit() != int.MaxValue)
                    done.Set();
            }
        }));
    }
    /// <summary>
    /// The callback receives its own delegate's Target as state, which is null for a static method.
    /// </summary>
    public void QueueWorkItem(WaitCallback action)
        => RunTask(() => action(action.Target));
    public void Enqueue(Action action) => RunTask(action);
    public void EnqueueWithArgument<T>(Action<T> action, T obj) => RunTask(() => action(obj));
    /// <summary>
    /// A positive timeout returns false while any task is unfinished and keeps the list; zero or
    /// less waits with no limit. If an action threw, Task.WaitAll throws an AggregateException and
    /// the list is not cleared.
    /// </summary>
    public bool WaitAll(int millisecondsTimeout)
    {
        if (millisecondsTimeout > 0)
        {
            if (!Task.WaitAll(tasks.ToArray(), millisecondsTimeout)) return false;
        }
        else Task.WaitAll(tasks.ToArray());
        tasks.Clear();
        return true;
    }
}
