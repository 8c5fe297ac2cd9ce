/*
 * Receives messages at an alert level, singly or as a batch, and reports whether a message is
 * present.
 */
using System.Collections.Generic;

internal interface IAlertSink
{
    void Post(AlertLevel level, string message);
    void PostAll(AlertLevel level, IEnumerable<string> messages);
    bool Contains(string message);
}
