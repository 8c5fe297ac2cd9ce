/// <summary>
/// Releasable value wrapper that re-declares GetValue with `new` so it returns T instead of object.
/// </summary>
internal interface IItemEnumerator<T> : IValueWrapper, IResettable
{
    new T GetValue();
}
