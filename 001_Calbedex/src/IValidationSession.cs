/*
 * Disposable check that reports whether the result is valid and whether errors exist.
 */
using System;

internal interface IValidationSession : IDisposable
{
    bool IsValid();
    bool HasErrors();
}
