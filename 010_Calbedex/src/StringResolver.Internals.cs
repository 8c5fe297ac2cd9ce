// Helpers the resolver's key set-up calls. They run only once a payload has been read, and the
// payload is not in the repository, so they never run here.
using System;

internal static class Clock
{
    /// <summary>
    /// The current time in ticks.
    /// </summary>
    public static long qtj()
    {
        return DateTime.UtcNow.Ticks;
    }
}

internal static class baj
{
    /// <summary>
    /// Counts up from onr, the given number of values.
    /// </summary>
    internal sealed class NumberSource : ITypedSource<int>, IDeferredGetter<int>
    {
        private readonly int count;
        private int index = -1;
        public int onr;

        public NumberSource(int count)
        {
            this.count = count;
        }

        public IDeferredGetter<int> GetEnumerator()
        {
            return this;
        }

        public IDeferredValue GetDeferred()
        {
            return this;
        }

        public bool IsReady()
        {
            return ++index < count;
        }

        public int GetValue()
        {
            return onr + index;
        }

        object IDeferredValue.GetValue()
        {
            return GetValue();
        }

        public void Reset()
        {
            index = -1;
        }

        public void Refresh()
        {
        }
    }
}
