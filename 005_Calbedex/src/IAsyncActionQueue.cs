/*
 * Contract for handing over actions tagged with a string key, in two ways, and for flushing them.
 */
using System;

internal interface IAsyncActionQueue
{
    void Enqueue(string key, Action action);

    void Schedule(string key, Action action);

    void Flush();
}
