/*
 * Runs queued callbacks on a fixed number of background thread slots, whose threads start on
 * demand and exit after idling. Only the constructing thread may enqueue, and each Enqueue adds an
 * item under the queue lock, signals the workers and may start one thread. Workers dequeue first
 * in, first out, report exceptions to the handler and raise a completion count, which
 * WaitForCompletion compares with the number enqueued.
 */
using System;
using System.Collections.Generic;
using System.Threading;

internal sealed class WorkerPool
{
	private Thread[] blockingThreads;

	private Queue<WorkItem> threadMessages = new Queue<WorkItem>();

	private AutoResetEvent d_workerLoopArgs = new AutoResetEvent(false);

	private AutoResetEvent wh = new AutoResetEvent(false);

	private Action<string, Exception> errHandler;

	private int itemCountToPush;

	private int itemCountPushed;

	private string id;

	public Thread ownerThread;

	public WorkerPool(int wt, Action<string, Exception> eh, string sId = "Fixed")
	{
		errHandler = eh;
		blockingThreads = new Thread[wt];
		for (int j = 0; j < wt; j++)
		{
			blockingThreads[j] = null;
		}
		id = sId;
		ownerThread = Thread.CurrentThread;
	}

	public void Enqueue(WaitCallback wc, object s, int i)
	{
		// Enqueue is limited to the owner thread, so the itemCountToPush increment below has a
		// single writer.
		if (Thread.CurrentThread != ownerThread)
		{
			throw new InvalidOperationException(StringResolver.ResolveString(194213368));
		}
		lock (threadMessages)
		{
			threadMessages.Enqueue(new WorkItem
			{
				callback = wc,
				state = s,
				priority = i
			});
		}
		d_workerLoopArgs.Set();
		itemCountToPush++;
		if (threadMessages.Count <= 0)
		{
			return;
		}
		// Starts at most one thread per call, in the first empty or dead slot; when every slot is
		// live, the item waits for a running worker.
		for (int j = 0; j < blockingThreads.Length; j++)
		{
			if (blockingThreads[j] == null || !blockingThreads[j].IsAlive)
			{
				blockingThreads[j] = new Thread(WorkerLoop);
				blockingThreads[j].Name = id + StringResolver.ResolveString(194213257) + j;
				blockingThreads[j].Priority = ThreadPriority.BelowNormal;
				blockingThreads[j].Start();
				break;
			}
		}
	}

	public bool WaitForCompletion(int wTo)
	{
		if (wTo > 0)
		{
			// Each wait is bounded by wTo milliseconds, and a timeout between two completions
			// returns false; zero or less waits without limit.
			while (itemCountToPush > itemCountPushed)
			{
				if (!wh.WaitOne(wTo))
				{
					return false;
				}
			}
		}
		else
		{
			while (itemCountToPush > itemCountPushed)
			{
				wh.WaitOne();
			}
		}
		return true;
	}

	private void WorkerLoop()
	{
		while (true)
		{
			if (threadMessages.Count == 0)
			{
				// An idle worker waits up to 500 ms for a signal and exits if the queue is still
				// empty.
				d_workerLoopArgs.WaitOne(500);
			}
			WorkItem threadMessage = null;
			lock (threadMessages)
			{
				if (threadMessages.Count > 0)
				{
					threadMessage = threadMessages.Dequeue();
				}
				else
				{
					// Frees this thread's slot while the queue is locked, so a later Enqueue
					// starts a new worker instead of relying on this exiting one.
					for (int k = 0; k < blockingThreads.Length; k++)
					{
						if (blockingThreads[k] == Thread.CurrentThread)
						{
							blockingThreads[k] = null;
						}
					}
				}
			}
			if (threadMessage == null)
			{
				break;
			}
			try
			{
				threadMessage.callback(threadMessage.state);
			}
			catch (Exception obj)
			{
				if (errHandler != null)
				{
					errHandler(StringResolver.ResolveString(194213305) + id + StringResolver.ResolveString(194213291) + obj.Message, obj);
				}
			}
			// Counted even when the callback threw, so WaitForCompletion does not keep waiting on
			// a failed item.
			Interlocked.Increment(ref itemCountPushed);
			wh.Set();
		}
	}

	protected sealed class WorkItem
	{
		public WaitCallback callback;

		public object state;

		public int priority;
	}
}
