/*
 * Schedules actions under string keys, with a one-shot variant and a cancel.
 */
using System;

internal interface IActionScheduler
{
    void Schedule(string key, Action action);
    void ScheduleOnce(string key, Action action);
    void Cancel();
}
