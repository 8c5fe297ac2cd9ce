/// <summary>
/// Typed value holder; its new GetValue hides the object-returning one from IValueProvider2.
/// </summary>
internal interface IValueHolder<T> : IValueProvider2, IValueSource
{
    new T GetValue();
}
