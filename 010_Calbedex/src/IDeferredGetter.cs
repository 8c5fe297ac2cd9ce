/*
 * Typed deferred value; its T GetValue sits beside the object-returning IDeferredValue.GetValue.
 */
using System.Windows;
using System.Windows.Controls;

internal interface IDeferredGetter<T> : IDeferredValue, IRefreshable {
    [System.Runtime.CompilerServices.SpecialName]
    T GetValue();
}
