/// <summary>
/// Typed cursor whose new GetCurrent hides the object-returning one and which also inherits Reset.
/// </summary>
internal interface IObjectCursor<T> : IIterableCursor, IResettable
{
    new T GetCurrent();
}
