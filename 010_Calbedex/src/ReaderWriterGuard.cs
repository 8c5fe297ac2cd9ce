/*
 * Runs an action under a shared read lock or an exclusive write lock. If the lock is not taken in
 * time, the action is skipped and false is returned.
 */
using System;
using System.Threading;

internal sealed partial class ReaderWriterGuard
{
	/// <summary>
	/// Because of NoRecursion, calling TryRead or TryWrite from inside an action on the same thread
	/// throws LockRecursionException.
	/// </summary>
	private ReaderWriterLockSlim rwLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);

	public ReaderWriterGuard()
	{
	}

	public bool TryRead(Action action, int iTimeoutMilliseconds)
	{
		if (rwLock.TryEnterReadLock(iTimeoutMilliseconds))
		{
			try
			{
				action();
				return true;
			}
			finally
			{
				rwLock.ExitReadLock();
			}
		}
		return false;
	}

	public bool TryWrite(Action action, int iTimeoutMilliseconds)
	{
		if (rwLock.TryEnterWriteLock(iTimeoutMilliseconds))
		{
			try
			{
				action();
				return true;
			}
			finally
			{
				rwLock.ExitWriteLock();
			}
		}
		return false;
	}
}
