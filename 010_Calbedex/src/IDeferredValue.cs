/// <summary>
/// Lazy value contract: check readiness, read the value as an object, or reset it.
/// </summary>
internal interface IDeferredValue {
    bool IsReady();
    object GetValue();
    void Reset();
}
