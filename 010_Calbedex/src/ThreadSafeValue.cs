/*
 * Guards one value with a reader-writer lock, so readers may run together while writers and
 * updates run alone. Update and TryUpdate compute a new value and report it through OnChanged
 * before storing it. Get and Set bypass both the lock and the notification.
 */
using System;
using System.Threading;

internal sealed class ThreadSafeValue<T>
{
    private ReaderWriterLockSlim valueLock;

    private T value;

    public ValueChangedHandler OnChanged;

    public ThreadSafeValue(T initialValue = default(T))
    {
        // No recursion is allowed, so calling a locking method of this instance from inside an
        // action or change handler throws.
        valueLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        OnChanged = (newValue, oldValue) => { };
        value = initialValue;
    }

    public void Read(Action<T> action)
    {
        valueLock.EnterReadLock();
        try
        {
            action(value);
        }
        finally
        {
            valueLock.ExitReadLock();
        }
    }

    public void Write(Action<T> action)
    {
        valueLock.EnterWriteLock();
        try
        {
            action(value);
        }
        finally
        {
            valueLock.ExitWriteLock();
        }
    }

    public void Update(Func<T, T> update)
    {
        valueLock.EnterWriteLock();
        try
        {
            T newValue = update(value);
            // The handler runs under the write lock and before the store, so if it or the update
            // throws, the old value stays.
            OnChanged(newValue, value);
            value = newValue;
        }
        finally
        {
            valueLock.ExitWriteLock();
        }
    }

    public bool TryRead(Action<T> action, int timeout)
    {
        // The timeout is in milliseconds. If it expires, the action is not run and false is
        // returned.
        if (!valueLock.TryEnterReadLock(timeout))
        {
            return false;
        }
        try
        {
            action(value);
            return true;
        }
        finally
        {
            valueLock.ExitReadLock();
        }
    }

    public bool TryUpdate(Func<T, T> update, int timeout)
    {
        if (!valueLock.TryEnterWriteLock(timeout))
        {
            return false;
        }
        try
        {
            T newValue = update(value);
            OnChanged(newValue, value);
            value = newValue;
            return true;
        }
        finally
        {
            valueLock.ExitWriteLock();
        }
    }

    public T Get()
    {
        return value;
    }

    public void Set(T newValue)
    {
        value = newValue;
    }

    public delegate void ValueChangedHandler(T newValue, T oldValue);
}
