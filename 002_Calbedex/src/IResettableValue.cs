/// <summary>
/// Refreshable boxed value whose typed GetValue hides the untyped object version.
/// </summary>
internal interface IResettableValue<T> : IBoxedValue, IRefreshable
{
    new T GetValue();
}
